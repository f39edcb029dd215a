/*
 * Switches off or back on, for the current process only, the click sound that embedded browser
 * navigation plays, through the urlmon feature-control call.
 */
using System.Runtime.InteropServices;

namespace EasyEmailClassLibrary {
    public class C_IeSettings {
        /// <summary>
        /// Disables IE6 sounds.
        /// </summary>
        /// <param name="enableSound">If enables sound the <c>true</c>, else <c>false</c>.</param>
        /// <remarks>Works only in IE6 or later versions.</remarks>
  
        private const int DISABLE_NAVIGATION_SOUNDS = 21;
        private const int SET_FEATURE_ON_PROCESS = 0x00000002;

        /// <summary>
        /// PreserveSig keeps the returned HRESULT as an int instead of raising an exception; the
        /// value is not checked.
        /// </summary>
        [DllImport("urlmon.dll")]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        static extern int CoInternetSetFeatureEnabled(
            int FeatureEntry,
            [MarshalAs(UnmanagedType.U4)] int dwFlags,
            bool fEnable);
  
        public static void IENavigationSound(bool enableSound) {
            try {
                // The feature disables sounds, so enabling sound passes false.
                CoInternetSetFeatureEnabled(DISABLE_NAVIGATION_SOUNDS, SET_FEATURE_ON_PROCESS, !enableSound);
            }
            catch {
                //may not work on not IE 6 computers
            }
        }



    }
}

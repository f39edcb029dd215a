/*
 * The mshtml element classes and interfaces the editor names beside those in MSHTML.cs. As in the
 * primary interop assembly, an element class (HTMLImg, HTMLTable, ...) is an interface with the IID
 * of its dispinterface, deriving from it when the editor calls members through the class; the others
 * are only used in "as"/"is" tests of DOM elements. Without the IE engine (under Mono) no COM object
 * reaches them.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace mshtml
{
    [ComImport]
    [Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
    [TypeIdentifier]
    public interface IHTMLDocument
    {
    }

    [ComImport]
    [Guid("3050F23D-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    public interface IHTMLTableCell
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F51C-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLImg : DispHTMLImg
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F532-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLTable : DispHTMLTable
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F535-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLTableRow : DispHTMLTableRow
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F536-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLTableCell : DispHTMLTableCell
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F533-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLTableCol
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F52C-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLParaElement
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F506-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLDivElement
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F502-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLAnchorElement
    {
    }

    /// <summary>
    /// Phrase elements such as b, i and em; the properties command accepts them without a window.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F52D-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLPhraseElement
    {
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3050F507-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface HTMLBody
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(-2147417609)]
        bool removeAttribute([In, MarshalAs(UnmanagedType.BStr)] string strAttributeName, [In] int lFlags = 1);
    }
}

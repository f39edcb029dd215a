/*
 * Hook for a per-recipient script that takes campaign and subscriber rows and returns text through
 * result.
 */
using System.Data;
using MelreNoPublic;

namespace EmbeddedScriptInterface
{
    public interface EmbededScriptTypeDB
    {
        void RunScript(DataRow Campaign, DataRow Subscriber, C_RunCampaign runCampaign, out string result);
    }
}

/*
 * Declares the single method that a compiled snippet class exposes to the host.
 * Hook for a per-recipient script that takes campaign and subscriber rows and returns text through
 * result.
 */
using System;
using System.Data;
using MelreNoPublic;

namespace EmbeddedScriptInterface
{
    public interface EmbededScriptTypeDB
    {
        void RunScript(DataRow Campaign, DataRow Address, C_RunCampaign runCampaign, out String result);
    }
}

/*
 * Declares the single method that a compiled snippet class exposes to the host.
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

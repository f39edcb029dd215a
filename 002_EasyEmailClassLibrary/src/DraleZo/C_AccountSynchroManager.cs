/*
 * Decides how much work each mail check of one account does and counts pending
 * full-synchronisation and notify requests. StartSynchro picks Notify, QuickSynchro or
 * SynchronizeAll from the account's first-run flag, the pending count and the elapsed interval,
 * and writes SynchronizeAllMessages back to the account; EndSynchro then consumes one full request
 * and clears notify requests, so the two are called as a pair around each check.
 */
using System;

namespace DraleZo
{
    public class C_AccountSynchroManager
    {
        public enum TSychroMode
        {
            Notify,
            SynchronizeAll ,
            QuickSynchro 
        }

        C_Account _account;
        int _fullSynchroCounter;
        TSychroMode _synchroMode = TSychroMode.SynchronizeAll;
        int _notifyCounter;

        public C_AccountSynchroManager(C_Account account)
        {
            _account = account;
        }

        public TSychroMode SynchroMode
        {
            get { return _synchroMode; }
            set { _synchroMode = value; }
        }


        public int FullSynchroCounter
        {
            get { return _fullSynchroCounter; }
            set { _fullSynchroCounter = value; }
        }

        public int NotifyCounter
        {
            get { return _notifyCounter; }
            set { _notifyCounter = value; }
        }

        public C_Account Account
        {
            get { return _account; }
            set { _account = value; }
        }


        public void StartSynchro()
        {
            this.StartSynchro(false);
        }
        public void StartSynchro(bool addFullSynchro)
        {
            if (addFullSynchro)
                this.FullSynchroCounter++;

            // Clamped to 2 before the first-run path below adds one more, so the count can reach 3
            // there.
            if (this.FullSynchroCounter >= 2)
                this.FullSynchroCounter = 2;

            this.Account.DateTimeUpdated = DateTime.Now;

            // Example: last full synchronisation at t and interval 300000 ms give a due time of
            // t+5 min; a call at t+4 min with no pending count and FirstTime false falls to Notify
            // mode.
            DateTime synchroTime = this.Account.DateTimeSynchroAll.AddMilliseconds(this.Account.CheckFolderInterval);
            if (this.Account.FirstTime || this.FullSynchroCounter > 0 || this.Account.DateTimeUpdated >= synchroTime)
            {
                if (this.Account.FirstTime)
                {
                    // The first run does a quick synchronisation and adds a full request, which
                    // EndSynchro does not consume after QuickSynchro, so a later call with
                    // FirstTime false runs SynchronizeAll.
                    this.SynchroMode = TSychroMode.QuickSynchro;
                    this.Account.SynchronizeAllMessages = true;
                    this.FullSynchroCounter++;
                    return;
                }
                else
                {
                    this.Account.SynchronizeAllMessages = true;
                    this.Account.DateTimeSynchroAll = this.Account.DateTimeUpdated;
                    this.SynchroMode = TSychroMode.SynchronizeAll;
                    return;
                }
            }
            else
            {
                this.Account.SynchronizeAllMessages = false;
                this.SynchroMode = TSychroMode.Notify;
            }
            
        }

        public void EndSynchro()
        {
            // Only a SynchronizeAll pass removes a full request, one at a time; notify requests
            // are all cleared at once.
            if (this.SynchroMode == TSychroMode.SynchronizeAll)
            {
                if (this.FullSynchroCounter > 0)
                    this.FullSynchroCounter--;
            }
            if (this.NotifyCounter > 0)
                this.NotifyCounter = 0;
        }

        public void SynchroRequest()
        {
            this.FullSynchroCounter++;
        }

        public void NotifyRequest()
        {
            this.NotifyCounter++;
        }

        public bool IsSynchroRequest
        {
            get { return this.FullSynchroCounter > 0; }
        }

        public bool IsNotifyRequest
        {
            get {

                return this.NotifyCounter > 0;
            
            
            }
        }

        

    }
}

/*
 * Event data describing one change: the kind of statement run, the primary-key value it touched
 * and how many records it affected. The constructor takes the key as a string but stores and
 * exposes it as object, and RecordsAffected stays 0 until set.
 */
using System;
using System.Data;

namespace Once.Data
{
    public class DataRecievedEventArgs : EventArgs
    {
        private StatementType statementType;

        public DataRecievedEventArgs(StatementType statementType, string pkValue)
        {
            this.statementType = statementType;
            this.pkValue = pkValue;
        }


        public StatementType StatementType
        {
            get { return statementType; }
            set { statementType = value; }
        }
        private int recordsAffected;

        public int RecordsAffected
        {
            get { return recordsAffected; }
            set { recordsAffected = value; }
        }
        private object pkValue;

        public object PkValue
        {
            get { return pkValue; }
            set { pkValue = value; }
        }

    }
}

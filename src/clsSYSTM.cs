// SKELETON — to be filled (issue 2).
using System;
using Oracle.DataAccess.Client;

namespace clsSYSTM
{
    public class mclsSYSTM
    {
        public struct SYSTM
        {
            public int mintKAISYA;
            public int mintHAJIME;
            public int mintSIME;
        }

        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
        public SYSTM[] mudtSYSTM = new SYSTM[1];

        public void subシステム_Clear_All() { throw new NotImplementedException(); }
        public bool fncシステム_get() { throw new NotImplementedException(); }
    }
}

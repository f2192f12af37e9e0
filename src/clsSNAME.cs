// SKELETON — to be filled (issue 2).
using System;
using Oracle.DataAccess.Client;

namespace clsSNAME
{
    public class mclsSNAME
    {
        public struct SNAME
        {
            public int mintKAISYA;
            public int mintMAIN;
            public long mlngSUB;
            public decimal mdecVALUE1;
        }

        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
        public SNAME[] mudtSNAME = new SNAME[1];

        public bool fncその他名_get() { throw new NotImplementedException(); }
    }
}

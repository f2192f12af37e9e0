// SKELETON — to be filled (issue 2).
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace clsSIIRE
{
    public class mclsSIIRE
    {
        public struct SIIRE
        {
            public int mintKAISYA;
            public int mintCD;
            public string mstrNM;
            public string mstrKANA;
            public int mintTAXKUBN;
            public int mintTAXCOMP;
        }

        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
        public SIIRE[] mudtSIIRE = new SIIRE[1];
        public int mintKAISYA;
        public int mintCD;
        public string mstrSIIRE_Name;
        public int[] mintSime_date = new int[7];

        public void sub_Clear_All() { throw new NotImplementedException(); }
        public bool fnc仕入先_get() { throw new NotImplementedException(); }
        public bool fncSIIRE_Check() { throw new NotImplementedException(); }
        public int Fnc締日のチェック(int intSime) { throw new NotImplementedException(); }
        public bool FncSIIRE範囲_取得(ref DataTable dtb, int intFrom, int intTo) { throw new NotImplementedException(); }
    }
}

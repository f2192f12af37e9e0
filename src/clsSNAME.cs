using System;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace clsSNAME
{
    // その他名称マスタ（SNAME）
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

        // mudtSNAME[0] の会社・主・副の VALUE1 を取る
        public bool fncその他名_get()
        {
            using (var cmd = new OracleCommand("SELECT VALUE1 FROM SNAME WHERE KAISYA = :KAISYA AND MAIN = :MAIN AND SUB = :SUB", mcnnMate)) {
                cmd.Parameters.Add("KAISYA", mudtSNAME[0].mintKAISYA);
                cmd.Parameters.Add("MAIN", mudtSNAME[0].mintMAIN);
                cmd.Parameters.Add("SUB", mudtSNAME[0].mlngSUB);
                object obj = cmd.ExecuteScalar();
                if (obj == null || obj == DBNull.Value) return false;
                mudtSNAME[0].mdecVALUE1 = Conversions.ToDecimal(obj);
                return true;
            }
        }
    }
}

/*
 * Reads the decimal VALUE1 from SNAME for the company, main and sub codes set in mudtSNAME[0], and
 * writes the result back into that same element.
 */
using System.Data;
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
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT VALUE1 FROM SNAME WHERE KAISYA = :KAISYA AND MAIN = :MAIN AND SUB = :SUB",
                new OracleParameter("KAISYA", mudtSNAME[0].mintKAISYA), new OracleParameter("MAIN", mudtSNAME[0].mintMAIN), new OracleParameter("SUB", mudtSNAME[0].mlngSUB));
            // When no row is found, mdecVALUE1 keeps its old value, so callers should check the
            // return value before using it.
            if (dtb.Rows.Count == 0) return false;
            mudtSNAME[0].mdecVALUE1 = Conversions.ToDecimal(dtb.Rows[0]["VALUE1"]);
            return true;
        }
    }
}

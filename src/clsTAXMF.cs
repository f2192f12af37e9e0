/*
 * Looks up tax rates in TAXMF, where one tax number can have several rows with different DATE_S
 * start values. The row in force is the one with the latest DATE_S that is not after the given
 * date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace clsTAXMF
{
    public class TaxInfo
    {
        public int TAXNO;
        public decimal RITU;
    }

    // 消費税率マスタ（TAXMF）：税番号ごとに開始日 DATE_S からの率
    public class mclsTAXMF
    {
        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;

        // その日に有効な税番号の率（なければ null）
        public TaxInfo GetTaxInfo(int intTaxNo, int intDate)
        {
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT RITU FROM TAXMF WHERE TAXNO = :TAXNO AND DATE_S <= :TAXDATE ORDER BY DATE_S DESC",
                new OracleParameter("TAXNO", intTaxNo), new OracleParameter("TAXDATE", intDate));
            // Sorting by DATE_S descending puts the row in force first. With rows starting at 100
            // (rate 8) and 200 (rate 10), date 150 gives 8 and date 250 gives 10. A date before
            // every start returns null.
            if (dtb.Rows.Count == 0) return null;
            return new TaxInfo { TAXNO = intTaxNo, RITU = Conversions.ToDecimal(dtb.Rows[0]["RITU"]) };
        }

        // その日に有効な率を税番号ごとに
        public List<TaxInfo> GetTaxInfoList(int intDate)
        {
            var lst = new List<TaxInfo>();
            // The correlated subquery picks, for each TAXNO, the latest DATE_S not after the date.
            // Tax numbers with no such row are left out, so the list can be empty.
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate,
                "SELECT T.TAXNO, T.RITU FROM TAXMF T WHERE T.DATE_S = (SELECT MAX(M.DATE_S) FROM TAXMF M WHERE M.TAXNO = T.TAXNO AND M.DATE_S <= :TAXDATE) ORDER BY T.TAXNO",
                new OracleParameter("TAXDATE", intDate));
            foreach (DataRow row in dtb.Rows) {
                lst.Add(new TaxInfo { TAXNO = Conversions.ToInteger(row["TAXNO"]), RITU = Conversions.ToDecimal(row["RITU"]) });
            }
            return lst;
        }
    }
}

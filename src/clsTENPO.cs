/*
 * Fills a caller-supplied table with the store codes and names of one company that fall inside a
 * code range.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace clsTENPO
{
    // 店舗マスタ（TENPO）
    public class mclsTENPO
    {
        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
        public int mintKAISYA;

        // 範囲内の店舗を列 TENPO, NM で dtb に加える
        public bool Fnc店舗をDataTableへ(ref DataTable dtb, int intFrom, int intTo)
        {
            using (var cmd = new OracleCommand("SELECT CD AS TENPO, NM FROM TENPO WHERE KAISYA = :KAISYA AND CD BETWEEN :CDFROM AND :CDTO ORDER BY CD", mcnnMate)) {
                cmd.Parameters.Add("KAISYA", mintKAISYA);
                cmd.Parameters.Add("CDFROM", intFrom);
                cmd.Parameters.Add("CDTO", intTo);
                // Fill adds rows to whatever dtb already holds. Database errors propagate to the
                // caller, because the only return is true.
                new OracleDataAdapter(cmd).Fill(dtb);
            }
            return true;
        }
    }
}

/*
 * Reads supplier rows from SIIRE through the shared FncSelect helper. fnc仕入先_get and Fnc締日のチェック
 * use the company and code held in mudtSIIRE[0], which the caller fills before calling.
 * fncSIIRE_Check and FncSIIRE範囲_取得 use the separate mintKAISYA and mintCD fields instead. mcnnMate
 * must be an open connection before any of these calls.
 */
using System;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace clsSIIRE
{
    // 仕入先マスタ（SIIRE）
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
        /// <summary>
        /// Only element 0 is used, and sub_Clear_All resets it.
        /// </summary>
        public SIIRE[] mudtSIIRE = new SIIRE[1];
        public int mintKAISYA;
        public int mintCD;
        public string mstrSIIRE_Name;
        public string mstrSIIRE_Kana;
        /// <summary>
        /// Fnc締日のチェック fills slots 1 to 6, so closing day n sits at index n; slot 0 is only ever
        /// zeroed by sub_Clear_All.
        /// </summary>
        public int[] mintSime_date = new int[7];

        public void sub_Clear_All()
        {
            // Replacing the struct also zeroes the company and code, so both must be set again
            // before the next lookup.
            mudtSIIRE[0] = new SIIRE();
            Array.Clear(mintSime_date, 0, mintSime_date.Length);
        }

        // mudtSIIRE[0] の会社・コードで名称と税区分を取る
        public bool fnc仕入先_get()
        {
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT NM, KANA, TAXKUBN, TAXCOMP FROM SIIRE WHERE KAISYA = :KAISYA AND CD = :CD",
                new OracleParameter("KAISYA", mudtSIIRE[0].mintKAISYA), new OracleParameter("CD", mudtSIIRE[0].mintCD));
            // When no row is found, the name and tax fields keep their previous values.
            if (dtb.Rows.Count == 0) return false;
            DataRow row = dtb.Rows[0];
            mudtSIIRE[0].mstrNM = row["NM"].ToString();
            mudtSIIRE[0].mstrKANA = row["KANA"].ToString();
            mudtSIIRE[0].mintTAXKUBN = Conversions.ToInteger(row["TAXKUBN"]);
            mudtSIIRE[0].mintTAXCOMP = Conversions.ToInteger(row["TAXCOMP"]);
            return true;
        }

        // mintKAISYA・mintCD の名称を mstrSIIRE_Name、カナを mstrSIIRE_Kana へ
        public bool fncSIIRE_Check()
        {
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT NM, KANA FROM SIIRE WHERE KAISYA = :KAISYA AND CD = :CD",
                new OracleParameter("KAISYA", mintKAISYA), new OracleParameter("CD", mintCD));
            if (dtb.Rows.Count == 0) return false;
            mstrSIIRE_Name = dtb.Rows[0]["NM"].ToString();
            mstrSIIRE_Kana = dtb.Rows[0]["KANA"].ToString();
            return true;
        }

        // 締日 1～6 を mintSime_date[1..6] へ読み、intSime と同じ日の番号を返す（なければ 0）
        public int Fnc締日のチェック(int intSime)
        {
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT SIME1, SIME2, SIME3, SIME4, SIME5, SIME6 FROM SIIRE WHERE KAISYA = :KAISYA AND CD = :CD",
                new OracleParameter("KAISYA", mudtSIIRE[0].mintKAISYA), new OracleParameter("CD", mudtSIIRE[0].mintCD));
            // An unknown supplier returns 0 and leaves mintSime_date holding whatever it held
            // before.
            if (dtb.Rows.Count == 0) return 0;
            int intNo = 0;
            // Column intI-1 of the row is SIME{intI}. All six slots are always filled, but only
            // the first match is returned: if SIME2 and SIME5 are both 20, a call with 20 returns
            // 2.
            for (int intI = 1; intI <= 6; intI++) {
                mintSime_date[intI] = Conversions.ToInteger(dtb.Rows[0][intI - 1]);
                if (intNo == 0 && mintSime_date[intI] == intSime) intNo = intI;
            }
            return intNo;
        }

        // mintKAISYA の範囲内の仕入先コードを列 SIIRE で dtb へ
        public bool FncSIIRE範囲_取得(ref DataTable dtb, int intFrom, int intTo)
        {
            // dtb is assigned only when the query succeeds, so on failure the caller's table is
            // left unchanged and the method returns false.
            try {
                dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT CD AS SIIRE FROM SIIRE WHERE KAISYA = :KAISYA AND CD BETWEEN :CDFROM AND :CDTO ORDER BY CD",
                    new OracleParameter("KAISYA", mintKAISYA), new OracleParameter("CDFROM", intFrom), new OracleParameter("CDTO", intTo));
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}

/*
 * Loads HAJIME and SIME for one company from SYSTM into mudtSYSTM[0]. The caller sets that
 * element's mintKAISYA after any clear and before the lookup.
 */
using System;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace clsSYSTM
{
    // システムマスタ（SYSTM）：期首月と締日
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

        public void subシステム_Clear_All()
        {
            // Clearing also zeroes mintKAISYA, so the company must be set again before calling
            // fncシステム_get.
            mudtSYSTM[0] = new SYSTM();
        }

        public bool fncシステム_get()
        {
            DataTable dtb = cls共通.mclsCommDB.FncSelect(mcnnMate, "SELECT HAJIME, SIME FROM SYSTM WHERE KAISYA = :KAISYA",
                new OracleParameter("KAISYA", mudtSYSTM[0].mintKAISYA));
            // If the company has no row, HAJIME and SIME keep their current values.
            if (dtb.Rows.Count == 0) return false;
            mudtSYSTM[0].mintHAJIME = Conversions.ToInteger(dtb.Rows[0]["HAJIME"]);
            mudtSYSTM[0].mintSIME = Conversions.ToInteger(dtb.Rows[0]["SIME"]);
            return true;
        }
    }
}

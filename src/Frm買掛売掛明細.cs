// 買掛売掛明細の問合せ：この端末の KAURKAN 行（仕入先ごとの店舗・日付範囲）と仕入伝票
// （SITZT、消費税率別は明細 SITZM）から、パラメータで指定された項目を集計して gudtOutTable_1 に返す。
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

namespace Frm買掛売掛明細
{
    public class mFrm買掛売掛明細 : Form
    {
        public struct Para基本
        {
            public bool blnWhereFlag;
            public long lngFrom;
            public long lngTo;
            public int intGroup;
        }

        public struct Para取得
        {
            public bool blnGetFlag;
            public int intTotal41;
        }

        public struct Para明細
        {
            public bool blnGetFlag;
        }

        public struct Paraヒント
        {
            public string strHinto;
        }

        public OracleConnection gcnnMate;
        public OracleTransaction mtrnOracle;
        public cls共通.mclsCommDB gobjCommDB;
        public int gintIni会社;
        public int gintDataTableNo;
        public int gintBaraType;
        public bool gblnFrmDisp;
        public bool gblnKAUTKAN_Date_OFF;
        public bool gblnCancel;
        public DataTable gudtOutTable_1 = new DataTable();
        public Para基本[] gPara基本 = new Para基本[11];
        public Para取得[] gPara取得 = new Para取得[42];
        public Para明細[] gPara明細 = new Para明細[43];
        public Paraヒント[] gParaヒント = new Paraヒント[8];

        // 基本項目（1 日付, 2 店舗, 3 年月, 5 伝票番号, 6 行番号, 7 伝票区分, 10 税率）の列名と式
        private static readonly string[] mstr基本名 = { null, "GDATE", "GTENPO", "GYYMM", null, "GDENNO", "GGYO", "GKUBN", null, null, "GTAXRATE" };
        private static readonly string[] mstr基本式 = { null, "T.DATE", "T.TENPO", "TRUNC(T.DATE / 100)", null, "T.DENNO", "M.GYO", "T.KUBN", null, null, "M.TAXRATE" };

        // 問合せ対象の KAURKAN 行（FncKAURkan_Delete の店舗・端末）
        private int mintTenpo;
        private int mintTanmatu;

        public mFrm買掛売掛明細()
        {
            Controls.Add(new Label { Text = "検索中", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            ClientSize = new Size(200, 60);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void subPara_new()
        {
            for (int i = 0; i < gPara基本.Length; i++) {
                gPara基本[i] = new Para基本 { intGroup = -1 };
            }
            Array.Clear(gPara取得, 0, gPara取得.Length);
            Array.Clear(gPara明細, 0, gPara明細.Length);
            for (int i = 0; i < gParaヒント.Length; i++) {
                gParaヒント[i].strHinto = "";
            }
            gblnKAUTKAN_Date_OFF = false;
            gblnCancel = false;
            gintDataTableNo = 0;
            gintBaraType = 0;
        }

        // この端末の補助元帳ワークを削除する
        public bool FncKAURkan_Delete(int intTenpo, int intTanmatu)
        {
            mintTenpo = intTenpo;
            mintTanmatu = intTanmatu;
            try {
                using (var cmd = new OracleCommand("DELETE FROM KAURKAN WHERE TENPO = :TENPO AND TANMATU = :TANMATU", gcnnMate)) {
                    cmd.Parameters.Add("TENPO", intTenpo);
                    cmd.Parameters.Add("TANMATU", intTanmatu);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        // 補助元帳ワークに仕入先１件を登録する（トランザクションは呼出し側）
        public bool FncKAURKAN_KaInsert(int intTenpo, int intTanmatu, int intSiire, int intTenpo_S, int intTenpo_E, int intDate_S, int intDate_E)
        {
            try {
                using (var cmd = new OracleCommand("INSERT INTO KAURKAN (TENPO, TANMATU, SIIRE, TENPO_S, TENPO_E, DATE_S, DATE_E) VALUES (:TENPO, :TANMATU, :SIIRE, :TENPO_S, :TENPO_E, :DATE_S, :DATE_E)", gcnnMate)) {
                    cmd.Transaction = mtrnOracle;
                    cmd.Parameters.Add("TENPO", intTenpo);
                    cmd.Parameters.Add("TANMATU", intTanmatu);
                    cmd.Parameters.Add("SIIRE", intSiire);
                    cmd.Parameters.Add("TENPO_S", intTenpo_S);
                    cmd.Parameters.Add("TENPO_E", intTenpo_E);
                    cmd.Parameters.Add("DATE_S", intDate_S);
                    cmd.Parameters.Add("DATE_E", intDate_E);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        // 問合せを実行し gudtOutTable_1 に結果を返す（gblnFrmDisp の時だけ実行中を表示する）
        public new DialogResult ShowDialog()
        {
            gblnCancel = false;
            gudtOutTable_1 = new DataTable();
            if (gblnFrmDisp) {
                Show();
                Refresh();
            }
            try {
                using (var cmd = FncCommand作成())
                using (var adp = new OracleDataAdapter(cmd)) {
                    adp.Fill(gudtOutTable_1);
                }
            }
            catch (Exception) {
                gblnCancel = true;
            }
            if (gblnFrmDisp) {
                Hide();
            }
            return gblnCancel ? DialogResult.Cancel : DialogResult.OK;
        }

        // SQL の組立て（値はすべて :name パラメータ、パラメータは SQL 中の出現順に追加）
        private OracleCommand FncCommand作成()
        {
            bool blnLines = gPara取得[36].blnGetFlag; // 消費税率：伝票明細から
            string strPre = blnLines ? "KA_MEISAI_SITZM_" : "KA_MEISAI_";
            string strKin = blnLines ? "M.KINGAKU" : "T.KINGAKU";
            string strTax = blnLines ? "M.TAX" : "T.TAX";
            var cmd = new OracleCommand("", gcnnMate);
            var lstGroup = new List<int>();
            string strWhere = "";

            cmd.Parameters.Add("TENPO", mintTenpo);
            cmd.Parameters.Add("TANMATU", mintTanmatu);
            cmd.Parameters.Add("KAISYA", gintIni会社);
            for (int i = 1; i < gPara基本.Length; i++) {
                if (mstr基本名[i] == null) continue;
                if (gPara基本[i].blnWhereFlag) {
                    strWhere += " AND " + mstr基本式[i] + " BETWEEN :F" + i + " AND :T" + i;
                    cmd.Parameters.Add("F" + i, gPara基本[i].lngFrom);
                    cmd.Parameters.Add("T" + i, gPara基本[i].lngTo);
                }
                if (gPara基本[i].intGroup >= 0) lstGroup.Add(i);
            }
            // 年月（GROUP化）
            if (gPara取得[32].blnGetFlag && gPara取得[32].intTotal41 == 1 && !lstGroup.Contains(3)) lstGroup.Add(3);
            lstGroup.Sort((a, b) => gPara基本[a].intGroup.CompareTo(gPara基本[b].intGroup));

            string strSel = "K.SIIRE AS GSIIRE";
            string strGroup = "K.SIIRE";
            foreach (int i in lstGroup) {
                strSel += ", " + mstr基本式[i] + " AS " + mstr基本名[i];
                strGroup += ", " + mstr基本式[i];
            }
            if (blnLines) {
                strSel += ", M.TAXNO AS KA_MEISAI_SITZM_TAXNO_D, M.TAXRATE AS KA_MEISAI_SITZM_TAXRATE_D";
                strGroup += ", M.TAXNO, M.TAXRATE";
            }

            var lstSum = new List<string>();
            void Sum(string strName, string strCase)
            {
                if (lstSum.Contains(strName)) return;
                lstSum.Add(strName);
                strSel += ", COALESCE(SUM(CASE " + strCase + " ELSE 0 END), 0) AS " + strName;
            }
            // 繰越残高：掛仕入・掛返品とその税 − 支払
            if (gPara明細[1].blnGetFlag) Sum("TOT1_KURI", "WHEN T.KUBN IN (1, 2) THEN " + strKin + " + " + strTax + " WHEN T.KUBN = 5 THEN -" + strKin);
            if (gPara明細[2].blnGetFlag) Sum(strPre + "HARAI", "WHEN T.KUBN = 5 THEN " + strKin);
            if (gPara明細[3].blnGetFlag) Sum(strPre + "SIIRE", "WHEN T.KUBN = 1 THEN " + strKin);
            if (gPara明細[3].blnGetFlag || gPara明細[6].blnGetFlag) Sum(strPre + "HENPIN", "WHEN T.KUBN = 2 THEN " + strKin);
            if (gPara明細[4].blnGetFlag) Sum(strPre + "TAX", "WHEN T.KUBN IN (1, 2) THEN " + strTax);
            if (gPara明細[13].blnGetFlag) Sum(strPre + "GSIIRE", "WHEN T.KUBN = 3 THEN " + strKin);
            if (gPara明細[14].blnGetFlag) Sum(strPre + "GHENPIN", "WHEN T.KUBN = 4 THEN " + strKin);

            // 日付：仕入先ごとの範囲（繰越残高はその開始日より前の全期間）、範囲解除時は基本[1]のみ
            string strDate = "";
            if (!gblnKAUTKAN_Date_OFF) {
                strDate = gPara明細[1].blnGetFlag ? " AND T.DATE < K.DATE_S" : " AND T.DATE BETWEEN K.DATE_S AND K.DATE_E";
            }

            cmd.CommandText = "SELECT" + gParaヒント[7].strHinto + gParaヒント[4].strHinto + " " + strSel
                + " FROM KAURKAN K, SITZT T" + (blnLines ? ", SITZM M" : "")
                + " WHERE K.TENPO = :TENPO AND K.TANMATU = :TANMATU"
                + " AND T.KAISYA = :KAISYA AND T.SIIRE = K.SIIRE AND T.TENPO BETWEEN K.TENPO_S AND K.TENPO_E" + strDate
                + (blnLines ? " AND M.KAISYA = T.KAISYA AND M.TENPO = T.TENPO AND M.DENNO = T.DENNO" : "")
                + strWhere
                + " GROUP BY " + strGroup + " ORDER BY " + strGroup;
            return cmd;
        }
    }
}

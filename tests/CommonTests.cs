/*
 * Checks the shared start-up and calculation code without going through the query screen. One test
 * seeds SYSTM and SNAME rows, starts the application through TestHost and reads the global
 * settings it loaded. The other tests drive the date-range class and the tax class directly. The
 * date helper and the tax lambda each reuse one object, and they set every input before each call
 * so no earlier result leaks into the next assertion.
 */
using System;
using System.IO;
using H0807MTA;
using Xunit;

namespace H0807MTA.Tests
{
    // 共通処理：起動時の設定・マスタ読込、締日による日付範囲、税込計算
    public class CommonTests
    {
        [Fact]
        public void StartUp_ReadsSettingsAndSystemRows_AndWritesSettingsBack()
        {
            TestHost.NewDatabase();
            TestHost.Sql("INSERT INTO SYSTM (KAISYA, HAJIME, SIME) VALUES (1, 4, 20);" +
                         "INSERT INTO SNAME (KAISYA, MAIN, SUB, VALUE1) VALUES (1, 999, 193, 1), (1, 999, 248, 2);");
            // COMMON.xml is shared by every test, so its text is saved here and restored in the
            // finally block even when the assertion fails.
            string strIni = Path.Combine(TestHost.AppDir, "INI", "COMMON.xml");
            string strSaved = File.ReadAllText(strIni);
            try {
                // The value is set while the form runs, and the assertion after Run passes only if
                // closing the application writes the settings back to the file.
                TestHost.Run(f => ModH0807MTAA_Main.gstrIniCSV_WRITE_PATHLast = "CSV_LAST");
                Assert.Contains("<XmlCSV_WRITE_PATHLast>CSV_LAST</XmlCSV_WRITE_PATHLast>", File.ReadAllText(strIni));
            } finally {
                File.WriteAllText(strIni, strSaved);
            }
            Assert.Equal(1, ModH0807MTAA_Main.gintIni会社);
            Assert.Equal(1, ModH0807MTAA_Main.gintIni店舗);
            Assert.Equal(99999, ModH0807MTAA_Main.gintIni処理店舗);
            Assert.Equal(1, ModH0807MTAA_Main.gintIniCSV_WRITE_Last);
            // 期首 4 and 締日 20 come from HAJIME and SIME in the SYSTM row, and the two values below
            // come from VALUE1 of the seeded SNAME rows, 1 and 2.
            Assert.Equal(4, ModH0807MTAA_Main.gint期首);
            Assert.Equal(20, ModH0807MTAA_Main.gint締日);
            Assert.Equal(1, ModH0807MTAA_Main.gintNameGet);
            Assert.Equal(2, ModH0807MTAA_Main.gintSyoiTenpo);
            // 今日は税番号 1 (10%) と 2 (8%) が有効
            Assert.Equal(1, ModH0807MTAA_Main.gintMultipleTax);
            Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), ModH0807MTAA_Main.gintSTART_Date);
        }

        /// <summary>
        /// Both range functions must return true before callers read the derived month and year
        /// fields.
        /// </summary>
        static cls共通.mCls日付管理 Dates(int 期首, int 締日, int intStart, int intEnd)
        {
            var obj = new cls共通.mCls日付管理 { mint期首 = 期首, mint締日 = 締日, mintStartDate = intStart, mintEndDate = intEnd };
            Assert.True(obj.Fnc日付範囲取得());
            Assert.True(obj.Fnc年月範囲取得());
            return obj;
        }

        [Fact]
        public void 日付管理_ClosingMonthRanges()
        {
            // 20 日締め：21 日からは翌月度、年を跨ぐ
            var obj = Dates(4, 20, 20240521, 20240520);
            // With 締日 20, 2024/05/21 is past the closing day and falls in period 202406, while
            // 2024/05/20 stays in 202405; the year start 20240321 is the day after the March
            // closing that precedes 期首 April.
            Assert.Equal(new[] { 202406, 202405 }, new[] { obj.mintStart年月度, obj.mintEnd年月度 });
            Assert.Equal(new[] { 20240521, 20240520, 20240321 }, new[] { obj.mintStart月日付, obj.mintEnd月日付, obj.mintStart年日付 });
            obj = Dates(4, 20, 20241221, 20240120);
            Assert.Equal(new[] { 202501, 202401 }, new[] { obj.mintStart年月度, obj.mintEnd年月度 });
            Assert.Equal(new[] { 20241221, 20240120, 20240321 }, new[] { obj.mintStart月日付, obj.mintEnd月日付, obj.mintStart年日付 });
            // 月末締め（99 と 0）、閏年、期首前の月は前年度
            obj = Dates(4, 99, 20240229, 20241231);
            // 2024/02/29 lies before April, so the year start falls back to 2023/04/01, and with
            // month-end closing the month starts on the 1st.
            Assert.Equal(new[] { 202402, 202412 }, new[] { obj.mintStart年月度, obj.mintEnd年月度 });
            Assert.Equal(new[] { 20240201, 20241231, 20230401 }, new[] { obj.mintStart月日付, obj.mintEnd月日付, obj.mintStart年日付 });
            obj = Dates(0, 0, 20230201, 20230228);
            // 期首 0 with 締日 0 is expected to give a year start of January 1.
            Assert.Equal(new[] { 20230201, 20230228, 20230101 }, new[] { obj.mintStart月日付, obj.mintEnd月日付, obj.mintStart年日付 });
        }

        [Fact]
        public void subTAXIN_RoundingTypes()
        {
            var obj = new cls共通.mclsTAX();
            // Each call overwrites all four inputs on the shared object and then returns the
            // tax-included result.
            Func<decimal, int, int, int, decimal> tax = (dec, intTax, intType, intKeta) => {
                obj.mdecTAXOutData = dec; obj.mintTAX = intTax; obj.mintInType = intType; obj.mintInKeta = intKeta;
                obj.subTAXIN();
                return obj.mdecTAXInData;
            };
            Assert.Equal(1100m, tax(1000m, 10, 0, 0));
            // 1001 × 1.08 = 1081.08: type 0 truncates to 1081, type 1 rounds to 1081, and type 2
            // rounds up to 1082.
            Assert.Equal(new[] { 1081m, 1081m, 1082m }, new[] { tax(1001m, 8, 0, 0), tax(1001m, 8, 1, 0), tax(1001m, 8, 2, 0) });
            // 1007 × 1.08 = 1087.56: type 0 gives 1087, type 1 gives 1088, and 桁 1 keeps one
            // decimal, giving 1087.6.
            Assert.Equal(new[] { 1087m, 1088m, 1087.6m }, new[] { tax(1007m, 8, 0, 0), tax(1007m, 8, 1, 0), tax(1007m, 8, 1, 1) });
            // 負の金額は絶対値で丸める
            Assert.Equal(new[] { -1081m, -1088m, -1082m }, new[] { tax(-1001m, 8, 0, 0), tax(-1007m, 8, 1, 0), tax(-1001m, 8, 2, 0) });
        }
    }
}

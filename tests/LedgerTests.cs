/*
 * Runs the F5 inquiry end to end against a fixed purchase ledger and checks the resulting
 * DataTables by primary key. Query rebuilds the database from Data and fills the range form. It
 * then calls the private condition check and, only when that passes, the private query routine.
 * The tests read the module's shared gdtbMain and gdtbTaxDataTable afterwards, and every asserted
 * number can be traced from the SITZT slips and SITZM tax lines in Data.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using H0807MTA;
using Xunit;

namespace H0807MTA.Tests
{
    // 買掛売掛明細の問合せ：繰越残高・伝票合計・税率別・当年の４工程を F5 の問合せ処理から通す
    public class LedgerTests
    {
        // 会社 1（期首 4 月、月末締め）、店舗 1・2、仕入先 101（税区分 1、月末締め）、102（税区分 0・四捨五入、
        // 20 日締め）、103（４月に仕入・支払済み）。伝票区分 1 掛仕入 2 掛返品 3 現金仕入 4 現金返品 5 支払。
        internal const string Data =
            "INSERT INTO SYSTM VALUES (1, 4, 99);" +
            "INSERT INTO TENPO (KAISYA, CD, NM) VALUES (1, 1, '本店'), (1, 2, '支店');" +
            "INSERT INTO SIIRE (KAISYA, CD, NM, KANA, TAXKUBN, TAXCOMP, SIME1) VALUES" +
            " (1, 101, 'ウエノ商事', 'ｳｴﾉ', 1, 0, 99), (1, 102, 'アオイ物産', 'ｱｵｲ', 0, 1, 20), (1, 103, 'イシイ食品', 'ｲｼｲ', 1, 0, 99);" +
            "INSERT INTO SITZT (KAISYA, TENPO, DENNO, DATE, SIIRE, KUBN, KINGAKU, TAX) VALUES" +
            " (1,1,1,20240315,101,1,5000,500), (1,1,2,20240410,101,1,3000,280), (1,1,3,20240425,101,5,4000,0)," +
            " (1,1,4,20240510,101,1,2000,180), (1,1,5,20240515,101,2,-500,-50), (1,1,6,20240520,101,3,800,64)," +
            " (1,1,7,20240525,101,4,-300,-24), (1,1,8,20240528,101,5,3000,0), (1,2,1,20240512,101,1,1500,150)," +
            " (1,2,2,20240405,101,1,700,56)," +
            " (1,1,20,20240415,102,1,1000,100), (1,1,21,20240510,102,1,2345,210), (1,2,22,20240518,102,2,-234,-23)," +
            " (1,2,23,20240520,102,5,500,0), (1,1,24,20240521,102,1,400,40)," +
            " (1,2,30,20240408,103,1,1000,100), (1,2,31,20240430,103,5,1100,0);" +
            "INSERT INTO SITZM (KAISYA, TENPO, DENNO, GYO, KINGAKU, TAX, TAXNO, TAXRATE) VALUES" +
            " (1,1,1,1,5000,500,1,10), (1,1,2,1,1000,80,2,8), (1,1,2,2,2000,200,1,10)," +
            " (1,1,4,1,1000,80,2,8), (1,1,4,2,1000,100,1,10), (1,1,5,1,-500,-50,1,10), (1,1,6,1,800,64,2,8)," +
            " (1,1,7,1,-300,-24,2,8), (1,2,1,1,1500,150,1,10), (1,2,2,1,700,56,2,8)," +
            " (1,1,20,1,1000,0,1,10), (1,1,21,1,1234,0,2,8), (1,1,21,2,1111,0,1,10), (1,2,22,1,-234,0,1,10)," +
            " (1,1,24,1,400,0,1,10), (1,2,30,1,1000,100,1,10);";

        // 2024/05（05/01–05/31、締日 0）、個別店舗と店舗合計で問合せる。条件チェックが通らなければ false。
        static bool Query(string strSiireFrom, string strSiireTo)
        {
            // Each call starts from an empty database, so no test depends on rows left by another.
            TestHost.NewDatabase();
            TestHost.Sql(Data);
            bool blnRun = false;
            TestHost.Run(f => {
                f.txt年月From.Text = "2024/05";
                f.txt日付From.Text = "2024/05/01";
                f.txt日付To.Text = "2024/05/31";
                f.txtレポートFrom.Text = "0";
                f.txt仕入先From.Text = strSiireFrom;
                f.txt仕入先To.Text = strSiireTo;
                f.chk1_1.Checked = true;
                f.chk1_2.Checked = true;
                // Both methods are private on the host form and are reached by name; when the
                // check fails the query is skipped and Query returns false.
                if ((bool)TestHost.Call(TestHost.Host, "Fnc実行条件チェック")) {
                    TestHost.Call(TestHost.Host, "sub問合せ実行処理");
                    blnRun = true;
                }
            });
            return blnRun;
        }

        static void AssertRow(DataTable dt, object[] keys, string[] cols, params decimal[] expected)
        {
            // Find needs the table's primary key; the keys are given as store then supplier, plus
            // the tax rate for the tax table.
            DataRow row = dt.Rows.Find(keys);
            Assert.True(row != null, "row " + string.Join(",", keys));
            // Every column is cast to decimal, so a column of another type fails with a cast error
            // rather than a value mismatch.
            Assert.Equal(expected, cols.Select(c => (decimal)row[c]).ToArray());
        }

        static readonly string[] MainCols = { "ZENZAN", "SIIRE", "TAX", "HARAI", "ZAN", "HENPIN", "GENKIN", "MONTH", "YEAR" };
        static readonly string[] TaxCols = { "SIIRE", "HENPIN", "TAX", "GENKIN" };

        [Fact]
        public void 問合せ_繰越から当年まで店舗別と全店()
        {
            Assert.True(Query("101", "103"));
            var dt = ModH0807MTAA_Main.gdtbMain;
            // 101 本店：繰越 = 3 月 5000+500（期首前）+ 4 月 3000+280 − 支払 4000、仕入は返品差引、
            // 残高 = 4780 + 1500 + 130 − 3000、現金 800−300、当年 = 4/1 から
            AssertRow(dt, new object[] { 1, 101 }, MainCols, 4780, 1500, 130, 3000, 3410, -500, 500, 2000, 5000);
            // Store 2 carries 700+56 from April, so ZAN = 756 + 1500 + 150 = 2406 and YEAR = 700 +
            // 1500.
            AssertRow(dt, new object[] { 2, 101 }, MainCols, 756, 1500, 150, 0, 2406, 0, 0, 1500, 2200);
            // Store total 99999 is the sum of the two store rows, for example ZAN 3410 + 2406 =
            // 5816.
            AssertRow(dt, new object[] { 99999, 101 }, MainCols, 5536, 3000, 280, 3000, 5816, -500, 500, 3500, 7200);
            // 102 支店：繰越なし（繰越工程に行がない）、返品と支払のみ
            AssertRow(dt, new object[] { 2, 102 }, MainCols, 0, -234, -23, 500, -757, -234, 0, -234, -234);
            // The total includes 102's 2024/05/21 purchase of 400+40: SIIRE 2345 − 234 + 400 =
            // 2511, TAX 210 − 23 + 40 = 227, and ZAN 1100 + 2511 + 227 − 500 = 3338.
            AssertRow(dt, new object[] { 99999, 102 }, MainCols, 1100, 2511, 227, 500, 3338, -234, 0, 2511, 3511);
        }

        [Fact]
        public void 問合せ_税率別_税区分0の仕入先は全店行で税計算()
        {
            Assert.True(Query("101", "103"));
            var dt = ModH0807MTAA_Main.gdtbTaxDataTable;
            AssertRow(dt, new object[] { 1, 101, 8 }, TaxCols, 1000, 0, 80, 500);
            // The 10% lines are slip 4's 1000/100 and the return −500/−50, so TAX is 50.
            AssertRow(dt, new object[] { 1, 101, 10 }, TaxCols, 1000, -500, 50, 0);
            // 税区分 0：店舗別は税なし、全店は (仕入+返品) から四捨五入で 1234×8% = 98.72 → 99、1277×10% → 128
            AssertRow(dt, new object[] { 1, 102, 10 }, TaxCols, 1511, 0, 0, 0);
            AssertRow(dt, new object[] { 99999, 102, 8 }, TaxCols, 1234, 0, 99, 0);
            AssertRow(dt, new object[] { 99999, 102, 10 }, TaxCols, 1511, -234, 128, 0);
            // Supplier key 9999999 totals all suppliers of a store: store 2 at 10% has 101's 1500,
            // 102's return −234, and tax 150 from 101 alone.
            AssertRow(dt, new object[] { 2, 9999999, 10 }, TaxCols, 1500, -234, 150, 0);
            AssertRow(dt, new object[] { 99999, 9999999, 8 }, TaxCols, 2234, 0, 179, 500);
            // All stores at 10%: 1000 + 1500 + 1511 = 4011, returns −500 − 234 = −734, and tax 50
            // + 150 + 128 = 328.
            AssertRow(dt, new object[] { 99999, 9999999, 10 }, TaxCols, 4011, -734, 328, 0);
        }

        [Fact]
        public void 問合せ_範囲に仕入先なしは問合せしない()
        {
            Assert.False(Query("500", "600"));
            // mdecRec_Cnt is read by reflection from the private instance field, and 0 shows that
            // no query ran.
            Assert.Equal(0m, typeof(mFrmH0807MTA).GetField("mdecRec_Cnt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(TestHost.Host));
        }
    }
}

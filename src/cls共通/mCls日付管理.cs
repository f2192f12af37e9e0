/*
 * Converts yyyymmdd integers to closing-based periods (yyyymm) and back, using mint締日 as the
 * closing day and mint期首 as the first month of the business year. The call order is: set
 * mintStartDate and mintEndDate, call Fnc日付範囲取得, then call Fnc年月範囲取得 to get each period's first
 * and last day and the first day of the business year.
 */
using System;

namespace cls共通
{
    // 締日による年月度と日付範囲
    public class mCls日付管理
    {
        public int mint期首;
        public int mint締日;
        public int mint週開始;
        public int mintStartDate;
        public int mintEndDate;
        public int mintStart年月度;
        public int mintEnd年月度;
        public int mintStart月日付;
        public int mintEnd月日付;
        public int mintStart年日付;

        // 日付 → その日が属する締め年月（yyyymm）
        public bool Fnc日付範囲取得()
        {
            mintStart年月度 = Fnc年月度(mintStartDate);
            mintEnd年月度 = Fnc年月度(mintEndDate);
            return true;
        }

        // 年月度 → 月の初日・末日と、開始年月度を含む年度の初日
        public bool Fnc年月範囲取得()
        {
            mintStart月日付 = FncToInt(Fnc月初日(mintStart年月度));
            mintEnd月日付 = FncToInt(Fnc月初日(mintEnd年月度).AddMonths(1).AddDays(-1));
            // 期首 0 は 1 月
            int intKisyu = mint期首 >= 1 && mint期首 <= 12 ? mint期首 : 1;
            int intYear = mintStart年月度 / 100;
            // Months before the year-start month belong to the previous business year. With 期首 4,
            // a start period in month 2 of year Y gives a year start of month 4 of Y-1.
            if (mintStart年月度 % 100 < intKisyu) intYear -= 1;
            mintStart年日付 = FncToInt(Fnc月初日(intYear * 100 + intKisyu));
            return true;
        }

        // 締日 1～28 のみ日締め、それ以外（0, 99）は月末締め
        private bool Fnc日締め => mint締日 >= 1 && mint締日 <= 28;

        private int Fnc年月度(int intDate)
        {
            var dtm = new DateTime(intDate / 10000, intDate / 100 % 100, 1);
            // With closing day 20, day 21 or later of month 4 moves to month 5, while day 20 stays
            // in month 4. AddMonths carries December over into January of the next year.
            if (Fnc日締め && intDate % 100 > mint締日) dtm = dtm.AddMonths(1);
            return dtm.Year * 100 + dtm.Month;
        }

        // 締め年月の初日（20 日締めの 202405 → 20240421）
        private DateTime Fnc月初日(int intYyyymm)
        {
            var dtm = new DateTime(intYyyymm / 100, intYyyymm % 100, 1);
            return Fnc日締め ? dtm.AddMonths(-1).AddDays(mint締日) : dtm;
        }

        private static int FncToInt(DateTime dtm) => dtm.Year * 10000 + dtm.Month * 100 + dtm.Day;
    }
}

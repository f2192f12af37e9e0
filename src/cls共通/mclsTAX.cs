/*
 * Computes a tax-inclusive amount. Set the pre-tax amount, the percent rate, the rounding mode and
 * the number of decimal places, call subTAXIN, then read mdecTAXInData.
 */
using System;

namespace cls共通
{
    // 税抜金額から税込金額を求める
    public class mclsTAX
    {
        public decimal mdecTAXOutData;
        public decimal mdecTAXInData;
        public int mintTAX;
        // 0 切捨て 1 四捨五入 2 切上げ（絶対値で）
        public int mintInType;
        public int mintInKeta;

        public void subTAXIN()
        {
            decimal decTax = mdecTAXOutData * mintTAX / 100M;
            decimal decKeta = (decimal)Math.Pow(10, mintInKeta);
            decimal decAbs = Math.Abs(decTax) * decKeta;
            switch (mintInType) {
                case 1:
                    decAbs = Math.Round(decAbs, MidpointRounding.AwayFromZero);
                    break;
                case 2:
                    decAbs = Math.Ceiling(decAbs);
                    break;
                default:
                    decAbs = Math.Floor(decAbs);
                    break;
            }
            // Rounding is applied to the absolute tax and the sign restored afterwards. For -1005
            // at 8% with truncation, the tax is -80.4, rounded to -80 rather than -81, giving
            // -1085.
            mdecTAXInData = mdecTAXOutData + Math.Sign(decTax) * decAbs / decKeta;
        }
    }
}

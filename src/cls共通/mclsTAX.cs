// SKELETON — to be filled (issue 2).
using System;

namespace cls共通
{
    public class mclsTAX
    {
        public decimal mdecTAXOutData;
        public decimal mdecTAXInData;
        public int mintTAX;
        public int mintInType;
        public int mintInKeta;

        public void subTAXIN() { throw new NotImplementedException(); }
    }
}

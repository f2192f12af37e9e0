// SKELETON — to be filled (issue 2).
using System;

namespace cls共通
{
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

        public bool Fnc日付範囲取得() { throw new NotImplementedException(); }
        public bool Fnc年月範囲取得() { throw new NotImplementedException(); }
    }
}

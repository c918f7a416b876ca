/*
 * Plain record of eight public integer fields, with no methods and no validation.
 */
using System;

namespace Common
{
    /// <summary>
    /// 预约Com列表实体
    /// </summary>
    public class CommonListEntity
    {
        public int ID;
        public int Action;
        public int KeyIndex;
        public int Time;
        public int X_L;
        public int Y_L;
        public int X_H;
        public int Y_H;
    }

}

/*
 * Two plain data holders: intvp keeps a vid/pid pair of integers that start at 0, and the
 * serializable strName keeps three mode strings that start empty.
 */
using System;

namespace Common
{
    /// <summary>
    /// vid/pid类
    /// </summary>
    public class intvp
    {
        public intvp()
        {

        }
        public int vid = 0;

        public int pid = 0;
    }

    //将键盘三种模式保存在这里，供所有窗体调用。
    [Serializable]
    public class strName
    {
        public strName()
        {

        }
        public string mode1 = "";
        public string mode2 = "";
        public string mode3 = "";
    }
}

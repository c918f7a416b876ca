using System;





namespace Common
{
    /// <summary>
    /// Settings record for one device. USB* fields hold USB mode and RF* fields hold 2.4G mode;
    /// each USB field has an RF field with the same meaning. ID, special-key and hook-number codes
    /// follow the summaries above. A hook number of 0 means no hook, and equal hook numbers share
    /// one thread for combination keys and single clicks only.
    /// </summary>
    public class NewMouseEntity
    {

        /// <summary>
        /// 设备类型
        /// </summary>
        public MouseType Type;
        /// <summary>
        /// 连接模式
        /// </summary>
        public byte Mode;
        /// <summary>
        /// 设备编号
        /// </summary>
        public Byte MouseIndex;
        /// <summary>
        /// USB模式的配置文件名称
        /// </summary>
        public string USBName;
        /// <summary>
        /// USB模式的配置文件详细信息
        /// </summary>
        public string USBText;
        /// <summary>
        /// usb模式下，点击事件编号
        /// 0标示单击电池鼠标
        ///  1标示右击电池鼠标
        ///  3标示单击有线鼠标
        ///  4标示右击有线鼠标
        /// </summary>
        public Byte USBID;

        /// <summary>
        /// usb模式下，单/双击事件
        /// </summary>
        public int USBSingle_X;
        /// <summary>
        /// USB模式下，单击/双击延迟
        /// </summary>
        public int USBSingle_Y;
        /// <summary>
        /// USB模式下特殊符号
        /// 0 空变量
        /// 1 CTRL
        /// 2 SHIFT
        /// 3 ALT
        /// </summary>
        public Byte USBSpecial_key;
        /// <summary>
        /// USB模式下的按键
        /// </summary>
        public byte USBNormal_key;

        /// <summary>
        /// usb模式下，对应hook编号
        /// 0表示按键没有实现hook功能
        /// 相同的hook，会共用同一个线程，保证运行效率，只限组合键与单击下操作
        /// 双击无法多线程处理
        /// </summary>
        public Byte USBHookID;

        /// <summary>
        /// 2.4G模式的配置文件名称
        /// </summary>
        public string RFName;
        /// <summary>
        /// 2.4g模式的配置文件详细信息
        /// </summary>
        public string RFText;
        /// <summary>
        /// RF模式下，点击事件编号
        /// 0标示单击电池鼠标
        ///  1标示右击电池鼠标
        ///  3标示单击有线鼠标
        ///  4标示右击有线鼠标
        /// </summary>
        public Byte RFID;

        /// <summary>
        /// RF模式下，单/双击事件
        /// </summary>
        public int RFSingle_X;
        /// <summary>
        /// RF模式下，单击/双击延迟
        /// </summary>
        public int RFSingle_Y;
        /// <summary>
        /// Rf模式下特殊符号
        /// 0 空变量
        /// 1 CTRL
        /// 2 SHIFT
        /// 3 ALT
        /// </summary>
        public Byte RFSpecial_key;
        /// <summary>
        /// RF模式下的按键
        /// </summary>
        public byte RFNormal_key;

        /// <summary>
        /// RF模式下，对应hook编号
        /// 0表示按键没有实现hook功能
        /// 相同的hook，会共用同一个线程，保证运行效率，只限组合键与单击下操作
        /// 双击无法多线程处理
        /// </summary>
        public Byte RFHookID;

        //下面是自定义的机械键盘数据
        public byte byte1;

        /// <summary>
        /// byte2 to byte4 continue the custom mechanical-keyboard data that begins at byte1.
        /// </summary>
        public byte byte2;

        public byte byte3;

        public byte byte4;
        
       
    }
}

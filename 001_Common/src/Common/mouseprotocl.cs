/*
 * Builds outgoing command frames for a mouse device by writing public field values into a byte
 * buffer the caller supplies, with a string tag choosing the frame. Callers set the public fields
 * first and then call MouseGetProtocl. Every known tag writes 0x00 at index 0, the send port at
 * index 1 and a tag-specific device code at index 2, followed by any payload.
 */
namespace Common
{
    public class mouseprotocl
    {
        /// <summary>
        /// Written at byte 1 of every frame built below.
        /// </summary>
        private const int Sent_Port = 6;
        private const int Rec_Port = 2;
         
        /// <summary>
        /// Device codes written at byte 2; each tag picks one.
        /// </summary>
        private const int SentMouse_Device = 0xCC;
        private const int SentMouseHook_Device = 0xCE;
        private const int SentMouseSet_Device = 0xCF;
        private const int AskSpace_Device = 0xCD;
        private const int Default = 0xCB;
        private const int KeyBoard_Device = 0xAA;

        
        public int Mouse_mode = 0;
        public int Direction = 1;
        public int MouseCommand = 0;
        public int KeyIndex = 1;
        public int Working_mode = 1;
        public int DpiIndex = 1;
        public int DpiEnable = 0;
        public int DpiVaule1 = 0;
        public int DpiVaule2 = 0;
        public int DpiVaule3 = 0;
        public int DpiVaule4 = 0;
        public int ReportRate = 0;
        public int Sensorhigh = 0;

        /// <summary>
        /// Low and high parts written at bytes 7 to 10 of the hook frame. Each is cast to byte on
        /// its own, so the caller must split 16-bit values, e.g. 0x1234 gives L 0x34 and H 0x12.
        /// </summary>
        public int CommonSumL;
        public int CommonSumH;
        public int CommonNumVauleL;
        public int CommonNumVauleH;
        
       

        public int ByteSum = 0;
        public int CRCSum64 = 0;

        public int tpye;
        public int X_L;
        public int X_H;
        public int Y_L; 
        public int Y_H;
       // 鼠标推左 发送协议函数  左右下  滚轮按键都是整体数据发送
        public void MouseGetProtocl(string tag, byte[] byteOut)
        { 
            switch (tag)
            {
                case "SentMouseCommand": // 鼠标普通模式发送数据
                    byteOut[0] = 0x00;
                    byteOut[1] = Sent_Port;
                    byteOut[2] = SentMouse_Device;
                    // Casting to byte keeps only the low 8 bits, so a Mouse_mode of 300 is sent as
                    // 44.
                    byteOut[3] = (byte)Mouse_mode;
                    // Clears byte 4, which the hook and setting frames use for payload.
                    byteOut[4] = 0x00;
                  
                    break;
                case "SentMouseHook": // 鼠标hook 模式发送数据 
                    byteOut[0] = 0x00;
                    byteOut[1] = Sent_Port;
                    byteOut[2] = SentMouseHook_Device;
                    byteOut[3] = (byte)Mouse_mode;
                    byteOut[4] = (byte)KeyIndex;
                    byteOut[5] = (byte)Direction;     
                    byteOut[6] = (byte)Working_mode;  
                    byteOut[7] = (byte)CommonSumL;  
                    byteOut[8] = (byte)CommonSumH;
                    byteOut[9] = (byte)CommonNumVauleL;
                    byteOut[10] = (byte)CommonNumVauleH;
                    break;
                case "AskSpace":
                    byteOut[0] = 0x00;
                    byteOut[1] = Sent_Port;
                    byteOut[2] = AskSpace_Device;    
                    break;

                case "SentMouseSeting": // 鼠标设置方向数据发送
                    byteOut[0] = 0x00;
                    byteOut[1] = Sent_Port;
                    byteOut[2] = SentMouseSet_Device;
                    byteOut[3] = (byte)Mouse_mode;
                  
                    byteOut[4] = (byte)Direction;

                    break;
               
                case "Default":
                    byteOut[0] = 0x00;
                    byteOut[1] = Sent_Port;
                    byteOut[2] = Default;     
                    break;

                default:
                    break;


            }

         }

    }
}

/*
 * Drives the lighting settings window: the user picks an effect, speed, brightness and up to seven
 * colours, previews them on the logo picture, and applies them to the device and the profile. The
 * constructor loads an LEDentity into seven selectable swatches (ColorList), a 15-colour palette
 * (DefaultColor) and the combo boxes, keeping a snapshot copy in TempLEDentity. Changing the
 * effect stops the running preview and starts a background thread (breathing, custom multicolour
 * or rainbow) that posts colours to picLogo through BeginInvoke while IsPlay stays true; these
 * threads share the R, G, B and ResR/ResG/ResB fields. Apply builds a 65-byte report from the
 * controls and MyAdvencedSetting, sends it, saves the profile and refreshes the snapshot; Reset
 * sends a fixed report and reloads defaults. Closing copies the snapshot back, so edits that were
 * never applied are dropped from the caller's entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using RalreRio;
using LORVEZA.Properties;
using LORVEZA.小界面;

namespace LORVEZA.子界面
{
    public partial class G91LigitSetting : CCWin.SkinMain
    {
        //是否开启动画
        public bool IsPlay = false;
        public MyXML myxml = new MyXML();
        /// <summary>
        /// Index is the ColorList position being edited (a swatch Tag, 0-6); DefaultIndex is the
        /// selected palette swatch (Tag 0-14); DrawBorad is 0 when a picked colour goes to
        /// ColorList[Index] and 1 when it goes to DefaultColor[DefaultIndex].
        /// </summary>
        public int Index = 0, DefaultIndex = 0, DrawBorad;
        public int IsDraw;
        public byte[] ColorBuff = new byte[22];
        /// <summary>
        /// Seven RGB triples taken from bytes 21-41 of ResetBuff by InItResetBuff.
        /// </summary>
        public List<RGB> RGBReset = new List<RGB>();
        /// <summary>
        /// Fixed report sent by the Reset button; built once in the constructor from
        /// MyAdvencedSetting and constants, with byte 0 left at 0.
        /// </summary>
        public byte[] ResetBuff = new byte[65];
        public AdvencedSetting MyAdvencedSetting;
        public MouseButtons myButton;
        /// <summary>
        /// R, G and B hold the colour the current preview thread is showing; ResR/ResG/ResB hold
        /// its fade target. Tempo is the per-step sleep in milliseconds of the breathing preview,
        /// set by mycolorTempo_SelectedIndexChanged.
        /// </summary>
        public int R, G, B, Tempo, ColorTempo, ResR, ResG, ResB;
        public delegate void LEDSave(LEDentity LEDentity);
        /// <summary>
        /// Raised by SettLight after a successful apply, passing the live LEDentity rather than the
        /// snapshot.
        /// </summary>
        public event LEDSave LEDSave_event;
        /// <summary>
        /// ColorList holds the seven editable swatches in Tag order 0-6; DefaultColor holds the 15
        /// palette swatches in Tag order 0-14, so a Tag can be used directly as a list index.
        /// </summary>
        public List<ROGColorPicBox> ColorList = new List<ROGColorPicBox>();
        public List<ROGColorPicBox> DefaultColor = new List<ROGColorPicBox>();
        /// <summary>
        /// Colours decoded from LEDentity.ColorBuff by GetColor; DrawColor repaints the swatches
        /// from this list, so it is the baseline every effect switch returns to.
        /// </summary>
        public List<RGB> RGBList = new List<RGB>();
        /// <summary>
        /// 呼吸灯线程
        /// </summary>
        public Thread BrightThead;
        /// <summary>
        /// 自定义线程
        /// </summary>
        public Thread CustomizeColorThread;
        /// <summary>
        /// 七彩线程
        /// </summary>
        public Thread QICaiBrightThread;
        /// <summary>
        /// Set on a valid click in the colour panel; nothing in this class reads it back.
        /// </summary>
        public bool IsMouseDown;
        /// <summary>
        /// Copy of the panel's background image scaled to the panel size, so mouse coordinates in
        /// the panel map 1:1 to pixels.
        /// </summary>
        public Bitmap bmp;
        public Color MyColor;
        /// <summary>
        /// LEDentity is the caller's object and is edited in place; TempLEDentity is the copy
        /// restored into it on close.
        /// </summary>
        public LEDentity LEDentity, TempLEDentity;
        /// <summary>
        /// Initialization order matters: StyleSetting needs the designer controls, InItResetBuff
        /// needs MyAdvencedSetting, DrawColor needs ColorList from AddColor and RGBList from
        /// GetColor, and ControlInit runs last because selecting the effect starts a preview that
        /// reads all of them.
        /// </summary>
        public G91LigitSetting(LEDentity _LEDentity, AdvencedSetting _MyAdvencedSetting)
        {
            InitializeComponent();
            StyleSetting();
            FontSetting();
            this.MyAdvencedSetting = _MyAdvencedSetting;
            this.LEDentity = _LEDentity;
            TempLEDentity = new LEDentity();
            // Snapshot of the entity as it was on opening or last applied or reset; FormClosing
            // copies it back.
            Copy(TempLEDentity, LEDentity);
            InItResetBuff();
            AddColor();
            GetColor();
            DrawColor();
            ControlInit();
        }
        /// <summary>
        /// Enables double-buffered user painting, clips the three image buttons to the shape of
        /// their bitmap, and prepares bmp for colour picking in the panel.
        /// </summary>
        public void StyleSetting()
        {
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |           // 支持透明背景色
                ControlStyles.AllPaintingInWmPaint |    //指示控件将在 WM_PAINT 消息内处理擦除背景的消息。
                ControlStyles.OptimizedDoubleBuffer,    //指示控件在缓冲区中绘制，而不是直接绘制到屏幕上。
                true);
            this.UpdateStyles();
            //给按钮设置区域,让按钮有镂空的效果
            BitmapRegion.CreateControlRegion(btnReset, Resources.qtsz02);
            BitmapRegion.CreateControlRegion(btnCanlen, Resources.qtsz02);
            BitmapRegion.CreateControlRegion(btnApp, Resources.qtsz02);
            // The panel is 252x210, which is why panelsepu_MouseDown accepts only coordinates
            // below those bounds.
            bmp = new Bitmap(panelsepu.BackgroundImage, panelsepu.Size);
        }
        /// <summary>
        /// Rebuilds both swatch lists in Tag order; clearing first makes it safe to call again from
        /// Reset.
        /// </summary>
        public void AddColor()
        {
            ColorList.Clear();
            DefaultColor.Clear();
            ColorList.Add(Color1);
            ColorList.Add(Color2);
            ColorList.Add(Color3);
            ColorList.Add(Color4);
            ColorList.Add(Color5);
            ColorList.Add(Color6);
            ColorList.Add(Color7);
            DefaultColor.Add(rogColorPicBox01);
            DefaultColor.Add(rogColorPicBox02);
            DefaultColor.Add(rogColorPicBox03);
            DefaultColor.Add(rogColorPicBox04);
            DefaultColor.Add(rogColorPicBox05);
            DefaultColor.Add(rogColorPicBox06);
            DefaultColor.Add(rogColorPicBox07);
            DefaultColor.Add(rogColorPicBox08);
            DefaultColor.Add(rogColorPicBox09);
            DefaultColor.Add(rogColorPicBox10);
            DefaultColor.Add(rogColorPicBox11);
            DefaultColor.Add(rogColorPicBox12);
            DefaultColor.Add(rogColorPicBox13);
            DefaultColor.Add(rogColorPicBox14);
            DefaultColor.Add(rogColorPicBox15);
            //获取缺省颜色表
            myxml.GetDefaultColorList(DeviceInfo.m_sCurConfigFile,ref DefaultColor);
        }
        /// <summary>
        /// Decodes LEDentity.ColorBuff as consecutive R, G, B triples: a 21-byte buffer gives seven
        /// entries. The length must be a multiple of three, otherwise k + 1 or k + 2 runs past the
        /// end and throws.
        /// </summary>
        public void GetColor()
        {
            int k = 0;
            RGBList.Clear();
            while (k < LEDentity.ColorBuff.Length)
            {
                RGB _RGB;
                _RGB.R = LEDentity.ColorBuff[k];
                _RGB.G = LEDentity.ColorBuff[k + 1];
                _RGB.B = LEDentity.ColorBuff[k + 2];
                RGBList.Add(_RGB);
                k = k + 3;
            }
        }
        /// <summary>
        /// Repaints each swatch from RGBList and clears its selection mark; selection is restored
        /// afterwards by the effect handler.
        /// </summary>
        public void DrawColor()
        {
            try
            {
                // If RGBList had more entries than the seven swatches, ColorList[k] would throw
                // and the catch would leave the remaining swatches untouched.
                if (RGBList.Count > 0)
                {
                    for (int k = 0; k < RGBList.Count; k++)
                    {
                        ColorList[k].UserColor = Color.FromArgb(RGBList[k].R, RGBList[k].G, RGBList[k].B);
                        ColorList[k].Visible = true;
                        ColorList[k].CurrentColor = false;
                        ColorList[k].Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Maps stored settings back onto the controls. Combo items are 0 steady, 1 breathing, 2
        /// custom multicolour, 3 rainbow, 4 off; LightMode.七彩循环 is shown as item 3 and
        /// LightMode.关闭 as item 4.
        /// </summary>
        public void ControlInit()
        {
            // Setting myEffect.SelectedIndex below raises SelectedIndexChanged whenever the index
            // changes, so the effect handler runs from here, rebuilding mycolorTempo and starting
            // a preview before the speed switches below are evaluated.
            Index = LEDentity.ColorIndex;
            switch (LEDentity.Mode)
            {
                case LEDentity.LightMode.七彩循环:
                    myEffect.SelectedIndex = 3;
                    break;
                case LEDentity.LightMode.关闭:
                    myEffect.SelectedIndex = 4;
                    break;
                case LEDentity.LightMode.呼吸:
                    myEffect.SelectedIndex = 1;
                    break;
                case LEDentity.LightMode.常亮:
                    myEffect.SelectedIndex = 0;
                    break;
                case LEDentity.LightMode.用户自定义:
                    myEffect.SelectedIndex = 2;
                    break;
            }
            // The count test skips speed selection when the effect handler has left only the
            // single "N/A" item (steady, rainbow, off); with three items, frame 15 maps to index
            // 2, 30 to 1 and 40 or anything else to 0.
            if (mycolorTempo.Items.Count > 1)
            {
                switch (LEDentity.BreatherFrame)
                {
                    case 15:
                        mycolorTempo.SelectedIndex = 2;
                        break;
                    case 30:
                        mycolorTempo.SelectedIndex = 1;
                        break;
                    case 40:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                    default:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                }
            }
            // Runs after the previous switch, so when ColorCycleFrame is 15, 30 or 40 it decides
            // the selected speed; other values keep what BreatherFrame chose.
            if (mycolorTempo.Items.Count > 1)
            {
                switch (LEDentity.ColorCycleFrame)
                {
                    case 15:
                        mycolorTempo.SelectedIndex = 2;
                        break;
                    case 30:
                        mycolorTempo.SelectedIndex = 1;
                        break;
                    case 40:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                    default:
                        break;
                }
            }
            // Reverse of the mapping in SettLight: 255 to 3, 150 to 2, 50 to 1; any other stored
            // value leaves the bar where it was.
            switch (LEDentity.LightBreather)
            {
                case 255:
                    myBrightnessBar.Value = 3;
                    break;
                case 150:
                    myBrightnessBar.Value = 2;
                    break;
                case 50:
                    myBrightnessBar.Value = 1;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Copies field by field. ColorBuff is copied too, so the two entities never share the
        /// same colour bytes.
        /// </summary>
        public void Copy(LEDentity tempLED, LEDentity LED)
        {
            tempLED.Mode = LED.Mode;
            tempLED.ModeIndex = LED.ModeIndex;
            tempLED.LightBreather = LED.LightBreather;
            tempLED.CustomizeColorIndex = LED.CustomizeColorIndex;
            tempLED.customerFrame = LED.customerFrame;
            tempLED.ColorIndex = LED.ColorIndex;
            tempLED.ColorCycleFrame = LED.ColorCycleFrame;
            tempLED.ColorBuff = (byte[])LED.ColorBuff.Clone();
            tempLED.BreatherFrame = LED.BreatherFrame;
        }
        /// <summary>
        /// Copies the same header and MyAdvencedSetting bytes that SettLight writes into bytes
        /// 1-13, then fixed values for the lighting fields and colour bytes.
        /// </summary>
        private void InItResetBuff()
        {
            ResetBuff[1] = 0x15;
            ResetBuff[2] = 0x02;
            ResetBuff[3] = 0xA5;
            ResetBuff[4] = (byte)(MyAdvencedSetting.DPIOne);
            ResetBuff[5] = (byte)(MyAdvencedSetting.DPITwo);
            ResetBuff[6] = (byte)(MyAdvencedSetting.DPIThree);
            ResetBuff[7] = (byte)(MyAdvencedSetting.DPIFour);
            ResetBuff[8] = (byte)(MyAdvencedSetting.DPIFive);
            ResetBuff[9] = (byte)(MyAdvencedSetting.DPISix);
            ResetBuff[10] = (byte)(MyAdvencedSetting.DPISeven);
            ResetBuff[11] = (byte)(MyAdvencedSetting.CurrentDPILv);
            ResetBuff[12] = (byte)(MyAdvencedSetting.ReportRate);
            ResetBuff[13] = 0xA5;
            ResetBuff[14] = 2;
            ResetBuff[15] = 30;
            ResetBuff[16] = 30;
            ResetBuff[17] = 30;
            ResetBuff[18] = 1;
            ResetBuff[19] = 255;
            ResetBuff[20] = 0x7F;
            ResetBuff[21] = 255;
            //红
            ResetBuff[22] = 0;
            ResetBuff[23] = 0;
            ResetBuff[24] = 255;
            //橙
            ResetBuff[25] = 128;
            ResetBuff[26] = 0;
            ResetBuff[27] = 255;
            //黄
            ResetBuff[28] = 255;
            ResetBuff[29] = 0;
            ResetBuff[30] = 0;
            //绿
            ResetBuff[31] = 255;
            ResetBuff[32] = 0;
            ResetBuff[33] = 0;
            //蓝
            ResetBuff[34] = 255;
            ResetBuff[35] = 255;
            ResetBuff[36] = 128;
            //淡紫
            ResetBuff[37] = 0;
            ResetBuff[38] = 255;
            ResetBuff[39] = 255;
            ResetBuff[40] = 255;
            ResetBuff[41] = 255;
            // Bytes 21-41 of ResetBuff are the colour area; they are decoded into RGBReset the
            // same way GetColor decodes ColorBuff.
            byte[] defaultColors = new byte[21];
            Array.Copy(ResetBuff, 21, defaultColors, 0, 21);
            RGBReset.Clear();
            int k = 0;
            while (k < defaultColors.Length)
            {
                RGB _RGB;
                _RGB.R = defaultColors[k];
                _RGB.G = defaultColors[k + 1];
                _RGB.B = defaultColors[k + 2];
                RGBReset.Add(_RGB);
                k = k + 3;
            }
        }
        public void FontSetting()
        {
            btnReset.Text = "重置";
            btnCanlen.Text = "取消";
            btnApp.Text = "应用";
        }
        /// <summary>
        /// Turns the control state into LEDentity fields and a 65-byte report, sends it, writes the
        /// profile and notifies listeners. Layout: bytes 1-3 and 13 are fixed, 4-12 come from
        /// MyAdvencedSetting, 14-20 from LEDentity, and 21-41 are seven colour triples.
        /// </summary>
        public void SettLight()
        {
            int count = 21;
            byte breatherFrame = 0, customerFrame = 0, lightBreather = 0;
            // Speed index to frame value: 0 gives 40, 1 gives 30, 2 gives 15. The single "N/A"
            // item is index 0, so steady, rainbow and off modes store 40.
            if (mycolorTempo.SelectedIndex == 0) breatherFrame = 40;
            if (mycolorTempo.SelectedIndex == 1) breatherFrame = 30;
            if (mycolorTempo.SelectedIndex == 2) breatherFrame = 15;
            if (mycolorTempo.SelectedIndex == 0) customerFrame = 40;
            if (mycolorTempo.SelectedIndex == 1) customerFrame = 30;
            if (mycolorTempo.SelectedIndex == 2) customerFrame = 15;
            // The bar's range is 1-3 (see designer), so lightBreather is always one of 255, 150 or
            // 50.
            if (myBrightnessBar.Value == 3) lightBreather = 255;
            if (myBrightnessBar.Value == 2) lightBreather = 150;
            if (myBrightnessBar.Value == 1) lightBreather = 50;
            // Combo position to ModeIndex: steady 0, breathing 1, custom 4, rainbow 2, off 3.
            if (myEffect.SelectedIndex == 0)
                LEDentity.ModeIndex = 0;
            if (myEffect.SelectedIndex == 1)
                LEDentity.ModeIndex = 1;
            if (myEffect.SelectedIndex == 2)
                LEDentity.ModeIndex = 4;
            if (myEffect.SelectedIndex == 3)
                LEDentity.ModeIndex = 2;
            if (myEffect.SelectedIndex == 4)
                LEDentity.ModeIndex = 3;

            byte[] buff = new byte[65];
            LEDentity.BreatherFrame = breatherFrame;
            LEDentity.ColorCycleFrame = customerFrame;
            LEDentity.customerFrame = customerFrame;
            LEDentity.ColorIndex = Index;
            LEDentity.LightBreather = lightBreather;
            // Rainbow overrides the cycle frame with 255 after the speed mapping, so the value
            // stored for it never comes from the speed box.
            if (LEDentity.ModeIndex == 2)
                LEDentity.ColorCycleFrame = 255;

            buff[1] = 0x15;
            buff[2] = 0x02;
            buff[3] = 0xA5;
            buff[4] = (byte)(MyAdvencedSetting.DPIOne);
            buff[5] = (byte)(MyAdvencedSetting.DPITwo);
            buff[6] = (byte)(MyAdvencedSetting.DPIThree);
            buff[7] = (byte)(MyAdvencedSetting.DPIFour);
            buff[8] = (byte)(MyAdvencedSetting.DPIFive);
            buff[9] = (byte)(MyAdvencedSetting.DPISix);
            buff[10] = (byte)(MyAdvencedSetting.DPISeven);
            buff[11] = (byte)(MyAdvencedSetting.CurrentDPILv);
            buff[12] = (byte)(MyAdvencedSetting.ReportRate);
            buff[13] = 0xA5;
            // Bytes 14-20 are taken from LEDentity after the assignments above, so the report and
            // the profile carry the same values.
            buff[14] = (byte)LEDentity.ModeIndex;
            buff[15] = (byte)LEDentity.BreatherFrame;
            buff[16] = (byte)LEDentity.ColorCycleFrame;
            buff[17] = (byte)LEDentity.customerFrame;
            buff[18] = (byte)LEDentity.ColorIndex;
            buff[19] = (byte)LEDentity.LightBreather;
            buff[20] = (byte)LEDentity.CustomizeColorIndex;
            // Writes swatch i to report bytes 21 + 3i to 23 + 3i and the same values to
            // LEDentity.ColorBuff at 3i; e.g. swatch 2 lands at bytes 27-29 and ColorBuff 6-8. In
            // rainbow mode these are the fixed colours from SetQiCaiColors.
            for (int i = 0; i < ColorList.Count; i++)
            {
                if (i < 7)
                {
                    ROGColorPicBox pb = ColorList[i];
                    buff[count] = pb.UserColor.R;
                    buff[count + 1] = pb.UserColor.G;
                    buff[count + 2] = pb.UserColor.B;
                    LEDentity.ColorBuff[count - 21] = pb.UserColor.R;
                    LEDentity.ColorBuff[count - 21 + 1] = pb.UserColor.G;
                    LEDentity.ColorBuff[count - 21 + 2] = pb.UserColor.B;
                    count = count + 3;
                }
            }
            // The return value of the send is not checked here, so the profile is updated even if
            // the device did not accept the report.
            DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
            myxml.ModifyLED(DeviceInfo.m_sCurConfigFile, LEDentity);
            // The palette swatches are saved too, so colours edited into DefaultColor persist with
            // the profile.
            myxml.UpdateColor(DeviceInfo.m_sCurConfigFile, this.DefaultColor);
            // What the mouse and the profile now hold is what closing the window keeps.
            Copy(TempLEDentity, LEDentity);
            LEDSave_event(LEDentity);
            G91Message g91message = new G91Message("应用成功!", 1);
            g91message.ShowDialog();
        }

        /// <summary>
        /// Called on each effect change. It first re-enables all colour controls, restores the
        /// swatch colours from RGBList and stops any preview thread, then each case disables what
        /// does not apply and starts the matching preview.
        /// </summary>
        private void myEffect_SelectedIndex(object sender, EventArgs e)
        {
            panColoTempo.Enabled = true;
            labR.Enabled = true;
            labG.Enabled = true;
            labB.Enabled = true;
            trackR.Enabled = true;
            trackB.Enabled = true;
            trackG.Enabled = true;
            panelsepu.Enabled = true;
            DrawColor();
            DisposeThread();
            IsPlay = true;
            switch (myEffect.SelectedIndex)
            {
                case 0:
                    // Steady: no speed choice, so the speed box shows only "N/A"; the swatch at
                    // LEDentity.ColorIndex becomes Index and drives labels and sliders.
                    LEDentity.Mode = LEDentity.LightMode.常亮;
                    ColorTempoNa();
                    panColoTempo.Enabled = false;
                    myBrightnessBar.Enabled = true;
                    ColorPicEnabled(true);
                    for (int i = 0; i < 7; i++)
                    {
                        if (LEDentity.ColorIndex == i)
                        {
                            Index = i;
                            ColorList[i].CurrentColor = true;
                            labR.Text = ColorList[i].UserColor.R.ToString();
                            labG.Text = ColorList[i].UserColor.G.ToString();
                            labB.Text = ColorList[i].UserColor.B.ToString();
                            trackR.Value = ColorList[i].UserColor.R;
                            trackG.Value = ColorList[i].UserColor.G;
                            trackB.Value = ColorList[i].UserColor.B;
                            ColorList[i].Invalidate();
                        }
                        else
                        {
                            ColorList[i].CurrentColor = false;
                            ColorList[i].Invalidate();
                        }
                    }
                    break;
                case 1:
                    // Breathing: ColorTempoGet(true) clears and refills the speed box, and
                    // selecting an item there sets Tempo before delayColor starts using it.
                    LEDentity.Mode = LEDentity.LightMode.呼吸;
                    ColorTempoGet(true);
                    myBrightnessBar.Enabled = true;
                    ColorPicEnabled(true);
                    for (int i = 0; i < 7; i++)
                    {
                        if (LEDentity.ColorIndex == i)
                        {
                            Index = i;
                            ColorList[i].CurrentColor = true;
                            labR.Text = ColorList[i].UserColor.R.ToString();
                            labG.Text = ColorList[i].UserColor.G.ToString();
                            labB.Text = ColorList[i].UserColor.B.ToString();
                            trackR.Value = ColorList[i].UserColor.R;
                            trackG.Value = ColorList[i].UserColor.G;
                            trackB.Value = ColorList[i].UserColor.B;
                            ColorList[i].Invalidate();
                        }
                        else
                        {
                            ColorList[i].CurrentColor = false;
                            ColorList[i].Invalidate();
                        }
                    }
                    IsPlay = true;
                    BrightThead = new Thread(delayColor);
                    BrightThead.IsBackground = true;
                    BrightThead.Start();
                    break;
                case 2:
                    LEDentity.Mode = LEDentity.LightMode.用户自定义;
                    myBrightnessBar.Enabled = true;
                    ColorTempoGet(false);
                    ColorPicEnabled(true);
                    //将所有的颜色设置为非选中状态
                    for (int i = 0; i < ColorList.Count; i++)
                    {
                        ColorList[i].CurrentColor = false;
                        ColorList[i].Invalidate();
                    }
                    // CustomizeColorIndex is a bitmask with bit i for swatch i. For mask 5 (bits 0
                    // and 2), swatches 0 and 2 are selected, and Index and the sliders end on
                    // swatch 2, the highest set bit.
                    if (LEDentity.CustomizeColorIndex > 0)
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            int x = 1 << i;
                            int y = x & LEDentity.CustomizeColorIndex;
                            if (y != 0)
                            {
                                Index = i;
                                ColorList[i].CurrentColor = true;
                                ColorList[i].Invalidate();
                                picColor.BackColor = ColorList[0].UserColor;
                                labR.Text = ColorList[0].UserColor.R.ToString();
                                labG.Text = ColorList[0].UserColor.G.ToString();
                                labB.Text = ColorList[0].UserColor.B.ToString();
                                trackR.Value = ColorList[i].UserColor.R;
                                trackG.Value = ColorList[i].UserColor.G;
                                trackB.Value = ColorList[i].UserColor.B;
                            }
                        }
                    }
                    else
                    {
                        // With no saved selection the first two swatches are selected, and the
                        // mask says so.
                        LEDentity.CustomizeColorIndex = 3;
                        ColorList[0].CurrentColor = true;
                        ColorList[1].CurrentColor = true;
                        ColorList[0].Invalidate();
                        ColorList[1].Invalidate();
                    }
                    mycolorTempo.Enabled = true;
                    CustomizeColorThread = new Thread(CustomizeColor);
                    CustomizeColorThread.IsBackground = true;
                    CustomizeColorThread.Start();
                    break;
                case 3:
                    // Rainbow: the swatches are overwritten with a fixed set of colours and the
                    // palette is disabled, so the user cannot choose colours in this mode.
                    LEDentity.Mode = LEDentity.LightMode.七彩循环;
                    labR.Text = "0";
                    labG.Text = "0";
                    labB.Text = "0";
                    ColorTempoNa();
                    panColoTempo.Enabled = false;
                    myBrightnessBar.Enabled = true;
                    labR.Enabled = false;
                    labG.Enabled = false;
                    labB.Enabled = false;
                    ColorPicEnabled(false);
                    SetQiCaiColors();
                    QICaiBrightThread = new Thread(QiCaiColor);
                    QICaiBrightThread.IsBackground = true;
                    QICaiBrightThread.Start();
                    break;
                case 4:
                    // Off: all colour inputs are disabled and the sliders are zeroed; no preview
                    // thread is started, so picLogo keeps whatever colour it last had.
                    LEDentity.Mode = LEDentity.LightMode.关闭;
                    ColorTempoNa();
                    panColoTempo.Enabled = false;
                    myBrightnessBar.Enabled = false;
                    labR.Text = picColor.BackColor.R.ToString();
                    labG.Text = picColor.BackColor.G.ToString();
                    labB.Text = picColor.BackColor.B.ToString();
                    panelsepu.Enabled = false;
                    labR.Enabled = false;
                    labG.Enabled = false;
                    labB.Enabled = false;
                    trackR.Enabled = false;
                    trackB.Enabled = false;
                    trackG.Enabled = false;
                    trackR.Value = 0;
                    trackB.Value = 0;
                    trackG.Value = 0;
                    ColorPicEnabled(false);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 七彩色
        /// </summary>
        public void SetQiCaiColors()
        {
            // Seven fixed triples; triple i goes to ColorList[i], so this needs exactly seven
            // swatches in ColorList, which AddColor provides.
            byte[] QiCaiByte = new byte[21];
            QiCaiByte[0] = 255;
            QiCaiByte[1] = 0;
            QiCaiByte[2] = 0;//红
            QiCaiByte[3] = 255;
            QiCaiByte[4] = 0;
            QiCaiByte[5] = 255;
            QiCaiByte[6] = 0;
            QiCaiByte[7] = 0;
            QiCaiByte[8] = 255;
            QiCaiByte[9] = 0;
            QiCaiByte[10] = 255;
            QiCaiByte[11] = 255;
            QiCaiByte[12] = 0;
            QiCaiByte[13] = 255;
            QiCaiByte[14] = 0;
            QiCaiByte[15] = 255;
            QiCaiByte[16] = 255;
            QiCaiByte[17] = 0;
            QiCaiByte[18] = 255;
            QiCaiByte[19] = 255;
            QiCaiByte[20] = 255;
            int k = 0;
            for (int i = 0; i < ColorList.Count; i++)
            {
                ColorList[i].UserColor = Color.FromArgb(QiCaiByte[k], QiCaiByte[k + 1], QiCaiByte[k + 2]);
                ColorList[i].Invalidate();
                k = k + 3;
            }
        }
        /// <summary>
        /// Clearing resets SelectedIndex, so selecting item 0 afterwards raises
        /// SelectedIndexChanged and sets Tempo to 11.
        /// </summary>
        public void ColorTempoNa()
        {
            mycolorTempo.Items.Clear();
            mycolorTempo.Items.AddRange(new object[] { "N/A" });
            mycolorTempo.SelectedIndex = 0;
        }
        /// <summary>
        /// 频率设置并且获取
        /// </summary>
        public void ColorTempoGet(bool isFrame)
        {
            // Items are replaced on every call; the frame value is then mapped to a position with
            // 15 to 2, 30 to 1 and anything else to 0. isFrame picks BreatherFrame (breathing) or
            // customerFrame (custom).
            mycolorTempo.Items.Clear();
            mycolorTempo.Items.AddRange(new object[] { "低", "中", "高" });
            if (isFrame)
            {
                switch (LEDentity.BreatherFrame)
                {
                    case 15:
                        mycolorTempo.SelectedIndex = 2;
                        break;
                    case 30:
                        mycolorTempo.SelectedIndex = 1;
                        break;
                    case 40:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                    default:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                }
            }
            else
            {
                switch (LEDentity.customerFrame)
                {
                    case 15:
                        mycolorTempo.SelectedIndex = 2;
                        break;
                    case 30:
                        mycolorTempo.SelectedIndex = 1;
                        break;
                    case 40:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                    default:
                        mycolorTempo.SelectedIndex = 0;
                        break;
                }
            }
        }
        /// <summary>
        /// Applies only to the 15 palette swatches; the seven ColorList swatches stay clickable and
        /// color_MouseDown filters by mode instead.
        /// </summary>
        public void ColorPicEnabled(bool isEnabled)
        {
            foreach (ROGColorPicBox PicBox in DefaultColor)
            {
                PicBox.Enabled = isEnabled;
            }
        }
        /// <summary>
        /// Rainbow preview. Each 20 ms step moves one channel by 2, and starting from 0 the
        /// channels stay even, so they reach 254 exactly and the equality tests can fire. The
        /// colours run red, magenta, blue, cyan, green, yellow, white, then back to red, where
        /// phase 1 repeats; phase 0 is used only on the first pass.
        /// </summary>
        public void QiCaiColor()
        {
            int phase = 0;
            R = 0; G = 0; B = 0;
            try
            {
                while (IsPlay)
                {
                    // Each full ramp takes 127 steps, about 2.5 seconds at 20 ms per step.
                    switch (phase)
                    {
                        case 0://红色
                            if (R < 254 && G == 0 && B == 0) R = R + 2;
                            if (R == 254 && G == 0 && B == 0) phase = 1;
                            break;
                        case 1://紫色
                            if (R == 254 && G == 0 && B < 254) B = B + 2;
                            if (R == 254 && G == 0 && B == 254) phase = 2;
                            break;
                        case 2://蓝色
                            if (R > 0 && G == 0 && B == 254) R = R - 2;
                            if (R == 0 && G == 0 && B == 254) phase = 3;
                            break;
                        case 3:
                            if (R == 0 && G < 254 && B == 254) G = G + 2;
                            if (R == 0 && G == 254 && B == 254) phase = 4;//绿色
                            break;
                        case 4:
                            if (R == 0 && G == 254 && B > 0) B = B - 2;
                            if (R == 0 && G == 254 && B == 0) phase = 5;//黄色
                            break;
                        case 5:
                            if (R < 254) R = R + 2;
                            if (R == 254 && G == 254 && B == 0) phase = 6;//白色
                            break;
                        case 6:
                            if (B < 254) B = B + 2;
                            if (R == 254 && G == 254 && B == 254) phase = 7;
                            break;
                        // G and B fall together from 254 to 0, landing on (254, 0, 0), the end
                        // state of phase 0, so the loop resumes at phase 1.
                        case 7:
                            if (G > 0) G = G - 2;
                            if (B > 0) B = B - 2;
                            if (R == 254 && G == 0 && B == 0) phase = 1;//红色
                            break;
                        default:
                            break;
                    }
                    // Worker threads may not touch controls, so the colour is posted to the UI
                    // thread; after the form's handle is gone this throws and the catch ends the
                    // thread.
                    picLogo.BeginInvoke(new Action<Color>(c => picLogo.BackColor = c), Color.FromArgb(R, G, B));
                    Thread.Sleep(20);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 用户颜色设置渐变
        /// </summary>
        public void CustomizeColor()
        {
            // Custom multicolour preview: fade the current colour down to black, then up to the
            // next selected swatch colour, stepping 2 per channel every 10 ms and wrapping through
            // the selected colours.
            try
            {
                int ColorCount = 0;
                bool isChange = false;
                ArrayList colors = new ArrayList();
                // The set of colours is captured once at thread start; UserColor restarts this
                // thread after each selection change so the new set is picked up.
                for (int i = 0; i < ColorList.Count; i++)
                {
                    if (ColorList[i].CurrentColor)
                    {
                        colors.Add(ColorList[i].UserColor);
                    }
                }
                // Needs at least one swatch with CurrentColor set; with none, colors[0] throws and
                // the thread ends in the catch.
                R = Convert.ToInt32(((Color)colors[ColorCount]).R);
                G = Convert.ToInt32(((Color)colors[ColorCount]).G);
                B = Convert.ToInt32(((Color)colors[ColorCount]).B);
                while (IsPlay)
                {
                    // Rising phase: each channel below its target gains 2 until all reach or pass
                    // it. From 0 toward 255 a channel goes 254 then 256, which the clamps below
                    // show as 255.
                    if (isChange)
                    {
                        ResR = Convert.ToInt32(((Color)colors[ColorCount]).R);
                        ResG = Convert.ToInt32(((Color)colors[ColorCount]).G);
                        ResB = Convert.ToInt32(((Color)colors[ColorCount]).B);
                        if (R < ResR) R = R + 2;
                        if (G < ResG) G = G + 2;
                        if (B < ResB) B = B + 2;
                        if (R >= ResR && G >= ResG && B >= ResB)
                        {
                            isChange = false;
                        }
                    }
                    else
                    {
                        // Falling phase: an odd value such as 255 goes 3, 1, -1, so the test uses
                        // <= 0 and the clamps keep negative values out of Color.FromArgb.
                        if (R > 0) R = R - 2;
                        if (G > 0) G = G - 2;
                        if (B > 0) B = B - 2;
                        // On reaching black the index advances and wraps: with three selected
                        // colours it goes 0, 1, 2, 0. The continue skips one paint so the rise
                        // begins next step.
                        if (R <= 0 && G <= 0 && B <= 0)
                        {
                            isChange = true;
                            if (ColorCount + 1 >= colors.Count)
                            {
                                ColorCount = 0;
                            }
                            else ColorCount++;
                            continue;
                        }
                    }
                    // Color.FromArgb throws for values outside 0-255, hence the clamps before
                    // painting.
                    if (R > 255) R = 255;
                    if (G > 255) G = 255;
                    if (B > 255) B = 255;
                    if (R < 0) R = 0;
                    if (G < 0) G = 0;
                    if (B < 0) B = 0;
                    picLogo.BeginInvoke(new Action<Color>(c => picLogo.BackColor = c), Color.FromArgb(R, G, B));
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 单个颜色渐变
        /// </summary>
        public void delayColor()
        {
            // Breathing preview: every channel counts down by 1 to black, then back up by 1 to the
            // colour of ColorList[Index], repeating. Each step sleeps Tempo ms, so pure red at the
            // slowest speed takes 255 x 11 ms, about 2.8 seconds, each way.
            try
            {
                ResR = ColorList[Index].UserColor.R;
                ResG = ColorList[Index].UserColor.G;
                ResB = ColorList[Index].UserColor.B;
                R = ResR;
                G = ResG;
                B = ResB;
                bool isChange = false;
                while (IsPlay)
                {
                    if (R > 0 && !isChange) R--;
                    if (G > 0 && !isChange) G--;
                    if (B > 0 && !isChange) B--;
                    if (R < ResR & isChange) R++;
                    if (G < ResG & isChange) G++;
                    if (B < ResB & isChange) B++;
                    // Both direction tests run each step; with a black target both hold at once
                    // and the preview stays black.
                    if (R == 0 && G == 0 && B == 0) isChange = true;
                    if (R >= ResR && G >= ResG && B >= ResB) isChange = false;
                    picLogo.BeginInvoke(new Action<Color>(c => picLogo.BackColor = c), Color.FromArgb(R, G, B));
                    Thread.Sleep(Tempo);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Stops whichever preview is running. Clearing IsPlay lets a loop leave at its next check;
        /// the 100 ms wait exceeds the longest step sleep of 20 ms; Abort then ends any thread
        /// still running, and its catch swallows the abort exception.
        /// </summary>
        public void DisposeThread()
        {
            try
            {
                IsPlay = false;
                Thread.Sleep(100);
                BrightThead?.Abort();
                CustomizeColorThread?.Abort();
                QICaiBrightThread?.Abort();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Click on one of the seven swatches. Off and rainbow modes ignore it; otherwise the
        /// preview is stopped, the mode-specific handler updates selection and Index, and the
        /// sliders and picColor then show the swatch at Index.
        /// </summary>
        private void color_MouseDown(object sender, MouseEventArgs e)
        {
            if (LEDentity.Mode == LEDentity.LightMode.关闭) return;
            if (LEDentity.Mode == LEDentity.LightMode.七彩循环) return;
            if (e.Button == MouseButtons.Left)
            {
                int count = 0;
                // Sends later colour picks from the panel back to ColorList[Index] instead of the
                // palette.
                DrawBorad = count;
                DisposeThread();
                switch (LEDentity.Mode)
                {
                    //呼吸灯
                    case LEDentity.LightMode.呼吸:
                        BrightColor(sender);
                        break;
                    case LEDentity.LightMode.常亮:
                        AlwaysColor(sender);
                        break;
                    //自定义用户颜色
                    case LEDentity.LightMode.用户自定义:
                        UserColor(count, sender);
                        break;
                    default:
                        break;
                }
                trackR.Value = ColorList[Index].UserColor.R;
                trackG.Value = ColorList[Index].UserColor.G;
                trackB.Value = ColorList[Index].UserColor.B;
                picColor.UserColor = ColorList[Index].UserColor;
            }
        }
        /// <summary>
        /// Toggles a swatch in the custom multicolour set and keeps the CustomizeColorIndex bitmask
        /// in step with it, then restarts the custom preview.
        /// </summary>
        public void UserColor(int count, object sender)
        {
            ROGColorPicBox PicBox = sender as ROGColorPicBox;
            // count becomes the number of swatches currently selected, before this click is
            // applied.
            for (int i = 0; i < ColorList.Count; i++)
            {
                if (ColorList[i].CurrentColor) count++;
            }
            // Selecting adds bit Tag: with mask 3 (swatches 0 and 1), clicking Tag 2 gives 3 | 4 =
            // 7.
            if (!PicBox.CurrentColor)
            {
                PicBox.CurrentColor = true;
                picColor.BackColor = PicBox.UserColor;
                picLogo.BackColor = picColor.BackColor;
                labR.Text = picColor.BackColor.R.ToString();
                labG.Text = picColor.BackColor.G.ToString();
                labB.Text = picColor.BackColor.B.ToString();
                PicBox.Invalidate();
                Index = Convert.ToInt32(PicBox.Tag);
                switch (Index)
                {
                    case 0:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 1);
                        break;
                    case 1:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 2);
                        break;
                    case 2:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 4);
                        break;
                    case 3:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 8);
                        break;
                    case 4:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 16);
                        break;
                    case 5:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 32);
                        break;
                    case 6:
                        LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex | 64);
                        break;
                }
            }
            else
            {
                // With exactly two selected, clicking one of them keeps it selected and only moves
                // Index to it, so this path never shrinks a two-colour set.
                if (count == 2)
                {
                    for (int i = 0; i < ColorList.Count; i++)
                    {
                        if (ColorList[i].CurrentColor)
                        {
                            break;
                        }
                    }
                    Index = Convert.ToInt32(PicBox.Tag);
                }
                else
                {
                    int _count = 0;
                    int ResCount = Convert.ToInt32(PicBox.Tag);
                    // Deselecting ANDs with the complement of bit Tag: -2 is ~1, -3 is ~2 and so
                    // on. From mask 7, Tag 0 gives 7 & ~1 = 6.
                    switch (ResCount)
                    {
                        case 0:
                            _count = -2;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 1:
                            _count = -3;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 2:
                            _count = -5;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 3:
                            _count = -9;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 4:
                            _count = -17;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 5:
                            _count = -33;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                        case 6:
                            _count = -65;
                            LEDentity.CustomizeColorIndex = (byte)(LEDentity.CustomizeColorIndex & _count);

                            break;
                    }
                    PicBox.CurrentColor = false;
                    for (int i = 0; i < ColorList.Count; i++)
                    {
                        if (ColorList[i].CurrentColor)
                        {
                            break;
                        }
                    }
                    PicBox.Invalidate();
                }
            }
            // The preview thread was stopped in color_MouseDown and is restarted here with the
            // new set.
            IsPlay = true;
            CustomizeColorThread = new Thread(CustomizeColor);
            CustomizeColorThread.IsBackground = true;
            CustomizeColorThread.Start();
        }
        /// <summary>
        /// Clears the selection mark on all seven swatches; used by the single-colour modes, where
        /// exactly one swatch is selected.
        /// </summary>
        private void DefaultCurrentColor()
        {
            foreach (ROGColorPicBox item in ColorList)
            {
                item.CurrentColor = false;
                item.Invalidate();
            }
        }
        /// <summary>
        /// Steady mode: only the clicked swatch is selected and becomes Index; no preview thread
        /// runs, so the logo shows the colour directly.
        /// </summary>
        public void AlwaysColor(object sender)
        {
            ROGColorPicBox PicBox = sender as ROGColorPicBox;
            DefaultCurrentColor();
            PicBox.CurrentColor = true;
            picColor.BackColor = PicBox.UserColor;
            picLogo.BackColor = PicBox.UserColor;
            labR.Text = picColor.BackColor.R.ToString();
            labG.Text = picColor.BackColor.G.ToString();
            labB.Text = picColor.BackColor.B.ToString();
            PicBox.Invalidate();
            Index = Convert.ToInt32(PicBox.Tag);
        }
        /// <summary>
        /// Breathing mode: as in steady mode, but the breathing thread is restarted so it fades to
        /// the newly selected colour.
        /// </summary>
        public void BrightColor(object sender)
        {
            ROGColorPicBox PicBox = sender as ROGColorPicBox;
            picLogo.BackColor = PicBox.UserColor;
            DefaultCurrentColor();
            PicBox.CurrentColor = true;
            picColor.BackColor = PicBox.UserColor;
            labR.Text = picColor.BackColor.R.ToString();
            labG.Text = picColor.BackColor.G.ToString();
            labB.Text = picColor.BackColor.B.ToString();
            PicBox.Invalidate();
            Index = Convert.ToInt32(PicBox.Tag);
            IsPlay = true;
            BrightThead = new Thread(delayColor);
            BrightThead.IsBackground = true;
            BrightThead.Start();
        }

        /// <summary>
        /// Shared Scroll handler for the three sliders; the Tag (0 red, 1 green, 2 blue) picks
        /// which label to update, and the colour is then rebuilt from all three labels. Moving the
        /// green slider to 120 with labels 10 and 200 for red and blue gives (10, 120, 200).
        /// </summary>
        private void trackR_Scroll(object sender, EventArgs e)
        {
            TrackBarEx_New TrackBar = sender as TrackBarEx_New;
            int channel = Convert.ToInt16(TrackBar.Tag);
            switch (channel)
            {
                case 0:
                    labR.Text = TrackBar.Value.ToString();
                    break;
                case 1:
                    labG.Text = TrackBar.Value.ToString();
                    break;
                case 2:
                    labB.Text = TrackBar.Value.ToString();
                    break;
                default:
                    break;
            }
            // The labels must hold integers from 0 to 255 for this to succeed; every path that
            // sets them writes channel values or "0".
            Color _color = Color.FromArgb(Convert.ToInt16(labR.Text), Convert.ToInt16(labG.Text), Convert.ToInt16(labB.Text));
            picLogo.BackColor = _color;
            // Always writes into the selected swatch, whatever DrawBorad says, so slider edits go
            // to ColorList[Index] even after a palette swatch was clicked.
            ColorList[Index].UserColor = _color;
            picColor.UserColor = _color;
            ColorList[Index].Invalidate();
            picColor.Invalidate();
        }

        /// <summary>
        /// Picks a colour from the panel's image. Clicks on the outer row and column at 0 are
        /// ignored, and a pure black pixel is treated as no colour and changes nothing.
        /// </summary>
        private void panelsepu_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.X > 0 && e.Y > 0 && e.X < 252 && e.Y < 210)
                {
                    IsMouseDown = true;
                    MyColor = bmp.GetPixel(e.X, e.Y);
                    if (MyColor.R == 0 && MyColor.G == 0 && MyColor.B == 0)
                    {
                        return;
                    }
                    labR.Text = MyColor.R.ToString();
                    labG.Text = MyColor.G.ToString();
                    labB.Text = MyColor.B.ToString();
                    trackR.Value = MyColor.R;
                    trackG.Value = MyColor.G;
                    trackB.Value = MyColor.B;

                    // DrawBorad chooses the target: 0 (after a swatch click) recolours
                    // ColorList[Index] and the logo; 1 (after a palette click) recolours
                    // DefaultColor[DefaultIndex] and leaves the logo alone.
                    if (DrawBorad == 0)
                    {
                        picLogo.BackColor = MyColor;
                        picColor.UserColor = MyColor;
                        picColor.Invalidate();
                        ColorList[Index].UserColor = MyColor;
                        ColorList[Index].Invalidate();
                    }
                    else
                    {
                        DefaultColor[DefaultIndex].UserColor = MyColor;
                        picColor.UserColor = MyColor;
                        picColor.Invalidate();
                        DefaultColor[DefaultIndex].Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hand cursor over the colour panel, reset on leave.
        /// </summary>
        private void panelsepu_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void panelsepu_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closing triggers FormClosing, which restores the snapshot.
        /// </summary>
        private void btnClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Speed choice to the breathing step sleep: slow 11 ms, medium 8 ms, fast 5 ms. Other
        /// indexes, including -1 while the items are being replaced, keep the previous Tempo.
        /// </summary>
        private void mycolorTempo_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (mycolorTempo.SelectedIndex)
            {
                case 0:
                    Tempo = 11;
                    break;
                case 1:
                    Tempo = 8;
                    break;
                case 2:
                    Tempo = 5;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Shared by both combo boxes; six seconds after a drop-down closes, timer_Tick moves focus
        /// to the Apply button.
        /// </summary>
        private void myEffect_DropDownClosed(object sender, EventArgs e)
        {
            timer.Start();
        }
        /// <summary>
        /// Stopping here makes the timer fire only once per start.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            btnApp.Focus();
            timer.Stop();
        }

        private void btnApp_MouseDown(object sender, MouseEventArgs e)
        {
            SettLight();
        }

        private void myEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            myEffect_SelectedIndex(sender, e);
        }
        /// <summary>
        /// Sends ResetBuff and, only when the send reports success, rewrites LEDentity to match it,
        /// saves the profile and snapshot, and reloads the controls.
        /// </summary>
        private void btnReset_MouseDown(object sender, MouseEventArgs e)
        {
            if (DeviceInfo._findHidBll._myHid.SendToDevice64(ResetBuff))
            {
                DisposeThread();
                // Blocks the UI thread for one second after the preview threads are stopped.
                Thread.Sleep(1000);
                // Mirrors the lighting bytes 14-20 written by InItResetBuff, with rainbow as the
                // mode.
                LEDentity.ModeIndex = 2;
                LEDentity.BreatherFrame = 30;
                LEDentity.ColorCycleFrame = 30;
                LEDentity.customerFrame = 30;
                LEDentity.ColorIndex = 1;
                LEDentity.Mode = LEDentity.LightMode.七彩循环;
                LEDentity.LightBreather = 255;
                LEDentity.CustomizeColorIndex = 0x7F;
                // The colour area of the reset report becomes the entity's colours, so the profile
                // and the device hold the same seven triples.
                Array.Copy(ResetBuff, 21, LEDentity.ColorBuff, 0, 21);
                myxml.ModifyLED(DeviceInfo.m_sCurConfigFile, LEDentity);
                Copy(TempLEDentity, LEDentity);
                // AddColor rebuilds the swatch lists and GetColor refills RGBList from the new
                // ColorBuff before ControlInit reselects the controls.
                AddColor();
                GetColor();
                ControlInit();
                IsPlay = true;
                // If the effect already showed rainbow, this assignment does not change the index
                // and raises no event, so the check below starts the preview itself.
                myEffect.SelectedIndex = 3;
                // When ControlInit switched the effect, its handler has started the preview already.
                if (QICaiBrightThread == null || !QICaiBrightThread.IsAlive)
                {
                    QICaiBrightThread = new Thread(QiCaiColor);
                    QICaiBrightThread.IsBackground = true;
                    QICaiBrightThread.Start();
                }
            }
        }

        /// <summary>
        /// Undoes every change made to the shared LEDentity since the window opened or since the
        /// last Apply or Reset.
        /// </summary>
        private void G91LigitSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            //保存灯光信息
            Copy(LEDentity, TempLEDentity);
        }

        /// <summary>
        /// Same as the close button: closing alone discards unapplied edits through FormClosing.
        /// </summary>
        private void btnCanlen_MouseDown(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Switches panel picks to the palette, stops the preview, and marks the clicked palette
        /// swatch.
        /// </summary>
        private void DrawColor_MouseDown(object sender, MouseEventArgs e)
        {
            DrawBorad = 1;
            DisposeThread();
            DrawRect(DefaultColor, sender as ROGColorPicBox);
        }

        /// <summary>
        /// Highlights the swatch matching PicBox by Name and clears the others, records its Tag as
        /// DefaultIndex, and copies its colour into ColorList[Index].
        /// </summary>
        public void DrawRect(List<ROGColorPicBox> DefaultColor, ROGColorPicBox PicBox)
        {
            foreach (ROGColorPicBox item in DefaultColor)
            {
                if (item.Name == PicBox.Name)
                {
                    PicBox.CurrentColor = true;
                    DefaultIndex = Convert.ToInt16(PicBox.Tag);
                    // Clicking a palette colour immediately recolours the currently selected one
                    // of the seven swatches.
                    ColorList[Index].UserColor = PicBox.UserColor;
                    ColorList[Index].Invalidate();
                }
                else
                {
                    item.CurrentColor = false;
                }
                item.Invalidate();
            }
        }
    }
}

/*
 * Runs a lighting settings dialog for a device. The user picks an effect, tempo, colour-cycle
 * speed, brightness and up to seven slot colours; the form previews the choice on background
 * threads and, on Apply, sends a 65-byte report to the device and saves it to the config file. The
 * constructor copies the incoming LEDentity into TempLEDentity so Cancel can restore it, turns
 * LEDentity.ColorBuff into RGBList and then into the seven slot boxes, and finally sets the combos
 * from the stored values. Setting the combos raises myEffect_SelectedIndexChanged, which switches
 * the mode and starts the matching preview thread. The preview threads share IsPlay, R/G/B,
 * ResR/ResG/ResB, Tempo and ColorTempo with the UI thread. DisposeThread must run before a new
 * preview starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Common;
using LORVEZA;

namespace JALLAVAN.子界面
{
	/// <summary>
	/// A borderless form. It edits LEDentity in place and keeps TempLEDentity as a snapshot. Every
	/// report it sends also carries the DPI and report-rate values from MyAdvencedSetting.
	/// </summary>
	public class ROGLightingBundle : Form
	{
		/// <summary>
		/// Source of report bytes 4–12 in SettLight and InItResetBuff. The constructor assigns it
		/// before calling InItResetBuff, which reads it.
		/// </summary>
		public AdvencedSetting MyAdvencedSetting;

		public MouseButtons myButton;

		/// <summary>
		/// Loop condition for all three preview threads. DisposeThread clears it, and each starter
		/// sets it back to true before launching a thread.
		/// </summary>
		public bool IsPlay = false;

		/// <summary>
		/// Current preview colour, stepped by whichever preview thread is running. The three
		/// threads share these fields, so only one should run at a time.
		/// </summary>
		public int R;

		public int G;

		public int B;

		/// <summary>
		/// Milliseconds slept per step in delayColor and CustomizeColor. The myTempo handler sets
		/// it to 44, 29 or 14 for combo index 0, 1 or 2.
		/// </summary>
		public int Tempo;

		/// <summary>
		/// Milliseconds slept per step in QiCaiColor. The myColorTempo handler sets it to 35, 20 or
		/// 10.
		/// </summary>
		public int ColorTempo;

		/// <summary>
		/// Target colour for the breathing fade in delayColor. CustomizeColor also writes it with
		/// the slot colour it is fading towards.
		/// </summary>
		public int ResR;

		public int ResG;

		public int ResB;

		/// <summary>
		/// The entity being edited. Handlers change Mode and CustomizeColorIndex directly, and
		/// SettLight writes the rest before saving it.
		/// </summary>
		public LEDentity LEDentity;

		/// <summary>
		/// Snapshot taken in the constructor. Cancel copies it back into LEDentity.
		/// </summary>
		public LEDentity TempLEDentity;

		public MyXML myxml = new MyXML();

		/// <summary>
		/// Slot (0–6) that colour edits go to. It is taken from a slot box's Tag, and ColorList
		/// position i holds the box whose Tag is i.
		/// </summary>
		public int Index = 0;

		public byte[] ColorBuff = new byte[22];

		/// <summary>
		/// The seven colours parsed from ResetBuff bytes 21–41 by InItResetBuff.
		/// </summary>
		public List<RGB> RGBReset = new List<RGB>();

		/// <summary>
		/// Reset report, built once in InItResetBuff and sent unchanged by the reset button.
		/// </summary>
		public byte[] ResetBuff = new byte[65];

		/// <summary>
		/// Handles to the preview threads, kept so DisposeThread can abort them. A handle is
		/// replaced each time a new preview starts.
		/// </summary>
		public Thread BrightThead;

		public Thread CustomizeColorThread;

		public Thread QICaiBrightThread;

		/// <summary>
		/// The seven slot boxes, in Tag order. List position equals the slot number used in Index,
		/// in the CustomizeColorIndex bits and in the colour bytes.
		/// </summary>
		public List<ROGColorPicBox> ColorList = new List<ROGColorPicBox>();

		/// <summary>
		/// The ten preset swatches. Only their Enabled state is driven through this list.
		/// </summary>
		public List<ROGColorPicBox> DefaultColor = new List<ROGColorPicBox>();

		/// <summary>
		/// Slot colours read from LEDentity.ColorBuff, three bytes per entry. DrawColor repaints
		/// the slots from this list, so it holds the last loaded colours, not unsaved edits.
		/// </summary>
		public List<RGB> RGBList = new List<RGB>();

		private ImageButton btnCancel;

		private ImageButton btnApply;

		private ImageButton btnResetting;

		private PictureBox picColor;

		private Label label1;

		private Label labLightngEffect;

		private Label labTempo;

		private Label labspeed;

		private Label labBrightness;

		private Label labColorPicker;

		private AdComboxEx myEffect;

		private AdComboxEx myTempo;

		private AdComboxEx myColorTempo;

		private ROGColorPicKerEx ROGColorPicker;

		private ROGColorPicBox color1;

		private ROGColorPicBox color2;

		private ROGColorPicBox color3;

		private ROGColorPicBox color4;

		private ROGColorPicBox color5;

		private ROGColorPicBox color7;

		private ROGColorPicBox color6;

		private ROGColorPicBox rogColorPicBox11;

		private ROGColorPicBox rogColorPicBox12;

		private ROGColorPicBox rogColorPicBox13;

		private ROGColorPicBox rogColorPicBox14;

		private ROGColorPicBox rogColorPicBox15;

		private ROGColorPicBox rogColorPicBox16;

		private ROGColorPicBox rogColorPicBox17;

		private ROGColorPicBox rogColorPicBox18;

		private ROGColorPicBox rogColorPicBox19;

		private ROGColorPicBox rogColorPicBox20;

		private Label labRecent;

		private Label labDefaultColor;

		private Label labColor;

		private TextBox textHID;

		private PanelEx panelCurrentColor;

		private TextBox labR;

		private TextBox labG;

		private TextBox labB;

		private PanelEx panelDefault;

		private PanelEx panelColor;

		private Label labTitle;

		private TrackBar myBrightnessBar;

		/// <summary>
		/// Colour wheel. Its ColorChanged event writes into the selected slot.
		/// </summary>
		private ROGColor myColor;

		private IContainer components = null;

		public ROGLightingBundle(LEDentity _LEDentity, AdvencedSetting _MyAdvencedSetting)
		{
			// Must run first: AddColor and the later steps read the control fields it creates, and
			// it attaches the event handlers that ControlInit's selections will raise.
			this.InitializeComponent();
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.UpdateStyles();
			// Assigned before InItResetBuff, which copies DPI values from it.
			this.MyAdvencedSetting = _MyAdvencedSetting;
			this.LEDentity = _LEDentity;
			this.TempLEDentity = new LEDentity();
			// Copy's first argument is the destination, so this fills the snapshot from the live
			// entity.
			this.Copy(this.TempLEDentity, this.LEDentity);
			this.InItResetBuff();
			this.AddColor();
			// Order matters: GetColor fills RGBList, and DrawColor then paints it onto the slots
			// AddColor has just listed.
			this.GetColor();
			this.DrawColor();
			// The effect combo starts with no selection (-1), so selecting an index here always
			// raises the effect handler, which starts the preview for the stored mode.
			this.ControlInit();
		}

		/// <summary>
		/// Copies field by field into tempLED. Cancel calls it with the arguments reversed to undo
		/// edits.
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
			// A copy of the colours, so a later change to one entity leaves the other alone.
			tempLED.ColorBuff = (byte[])LED.ColorBuff.Clone();
			tempLED.BreatherFrame = LED.BreatherFrame;
		}

		/// <summary>
		/// Reads a slot number from byte 7 and a mode from byte 3 (0 = steady colour, 1 =
		/// breathing) and selects that slot. A byte 7 value of 7 or more makes the list index
		/// throw. Other mode values only stop the previews.
		/// </summary>
		public void LightSwitch(byte[] InputBuff)
		{
			this.DisposeThread();
			int index = InputBuff[7];
			ROGColorPicBox box = this.ColorList[index];
			byte lightMode = InputBuff[3];
			switch (lightMode)
			{
			case 0:
				this.AlwaysColor(box);
				break;
			case 1:
				this.BrightColor(box);
				break;
			}
		}

		/// <summary>
		/// Clears both lists first so a repeat call, such as from reset, does not add the boxes
		/// twice. The order of the Add calls fixes the slot numbers.
		/// </summary>
		public void AddColor()
		{
			this.ColorList.Clear();
			this.ColorList.Add(this.color1);
			this.ColorList.Add(this.color2);
			this.ColorList.Add(this.color3);
			this.ColorList.Add(this.color4);
			this.ColorList.Add(this.color5);
			this.ColorList.Add(this.color6);
			this.ColorList.Add(this.color7);
			this.DefaultColor.Clear();
			this.DefaultColor.Add(this.rogColorPicBox11);
			this.DefaultColor.Add(this.rogColorPicBox12);
			this.DefaultColor.Add(this.rogColorPicBox13);
			this.DefaultColor.Add(this.rogColorPicBox14);
			this.DefaultColor.Add(this.rogColorPicBox15);
			this.DefaultColor.Add(this.rogColorPicBox16);
			this.DefaultColor.Add(this.rogColorPicBox17);
			this.DefaultColor.Add(this.rogColorPicBox18);
			this.DefaultColor.Add(this.rogColorPicBox19);
			this.DefaultColor.Add(this.rogColorPicBox20);
		}

		/// <summary>
		/// Maps stored values back onto controls. Setting myEffect runs the effect handler first,
		/// which may refill the tempo combos with a single N/A item. The Count &gt; 1 checks then
		/// skip those combos, since index 1 or 2 would be out of range.
		/// </summary>
		public void ControlInit()
		{
			// Set before the effect changes so the handler's slot selection uses the stored slot.
			this.Index = this.LEDentity.ColorIndex;
			switch (this.LEDentity.Mode)
			{
			case LEDentity.LightMode.七彩循环:
				this.myEffect.SelectedIndex = 3;
				break;
			case LEDentity.LightMode.关闭:
				this.myEffect.SelectedIndex = 4;
				break;
			case LEDentity.LightMode.呼吸:
				this.myEffect.SelectedIndex = 1;
				break;
			case LEDentity.LightMode.常亮:
				this.myEffect.SelectedIndex = 0;
				break;
			case LEDentity.LightMode.用户自定义:
				this.myEffect.SelectedIndex = 2;
				break;
			}
			if (this.myTempo.Items.Count > 1)
			{
				// Frame 15 selects index 2, 30 selects 1, and 40 or any other value selects 0.
				switch (this.LEDentity.BreatherFrame)
				{
				case 15:
					this.myTempo.SelectedIndex = 2;
					break;
				case 30:
					this.myTempo.SelectedIndex = 1;
					break;
				case 40:
					this.myTempo.SelectedIndex = 0;
					break;
				default:
					this.myTempo.SelectedIndex = 0;
					break;
				}
			}
			if (this.myColorTempo.Items.Count > 1)
			{
				// 40, 30 and 15 select index 0, 1 and 2. Any other value leaves the current
				// selection.
				int colorCycleFrame = this.LEDentity.ColorCycleFrame;
				if (colorCycleFrame != 30)
				{
					if (colorCycleFrame != 40)
					{
						if (colorCycleFrame == 15)
						{
							this.myColorTempo.SelectedIndex = 2;
						}
					}
					else
					{
						this.myColorTempo.SelectedIndex = 0;
					}
				}
				else
				{
					this.myColorTempo.SelectedIndex = 1;
				}
			}
			// Brightness levels 50, 100, 150, 200 and 255 map to trackbar steps 1–5. Any other
			// value leaves the bar where it was.
			switch (this.LEDentity.LightBreather)
			{
			case 50:
				this.myBrightnessBar.Value = 1;
				break;
			case 100:
				this.myBrightnessBar.Value = 2;
				break;
			case 150:
				this.myBrightnessBar.Value = 3;
				break;
			case 200:
				this.myBrightnessBar.Value = 4;
				break;
			case 255:
				this.myBrightnessBar.Value = 5;
				break;
			}
		}

		/// <summary>
		/// Walks the buffer three bytes at a time. A 21-byte buffer gives seven entries. A length
		/// that is not a multiple of three makes the last read throw.
		/// </summary>
		public void GetColor()
		{
			int temp = 0;
			this.RGBList.Clear();
			while (temp < this.LEDentity.ColorBuff.Length)
			{
				RGB rgb = default(RGB);
				rgb.R = this.LEDentity.ColorBuff[temp];
				rgb.G = this.LEDentity.ColorBuff[temp + 1];
				rgb.B = this.LEDentity.ColorBuff[temp + 2];
				this.RGBList.Add(rgb);
				temp += 3;
			}
		}

		/// <summary>
		/// Paints RGBList[i] onto slot i and clears every slot's selection. A list longer than
		/// seven entries throws at ColorList[7] after the first seven are painted, and the catch
		/// ends the loop there.
		/// </summary>
		public void DrawColor()
		{
			try
			{
				if (this.RGBList.Count > 0)
				{
					for (int i = 0; i < this.RGBList.Count; i++)
					{
						this.ColorList[i].UserColor = Color.FromArgb(this.RGBList[i].R, this.RGBList[i].G, this.RGBList[i].B);
						this.ColorList[i].Visible = true;
						this.ColorList[i].CurrentColor = false;
						this.ColorList[i].Invalidate();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stops the preview threads before the form goes away.
		/// </summary>
		private void ROGLighting_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				this.DisposeThread();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Restores every copied field, including a fresh copy of the colour bytes, then closes
		/// without sending anything to the device.
		/// </summary>
		private void btnCancel_MouseUp(object sender, MouseEventArgs e)
		{
			this.Copy(this.LEDentity, this.TempLEDentity);
			this.Close();
		}

		private void ROGLighting_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Acts only in the Always, Breathing and Customize effects. The preview is stopped and not
		/// restarted here. The big colour sample follows the wheel even when the current slot is
		/// not selected, but the slot and the RGB boxes change only when it is.
		/// </summary>
		private void ROGColor_ColorChanged(object sender, EventArgs e)
		{
			if (this.LEDentity.Mode != LEDentity.LightMode.呼吸 && this.LEDentity.Mode != LEDentity.LightMode.常亮 && this.LEDentity.Mode != LEDentity.LightMode.用户自定义)
			{
				return;
			}
			this.DisposeThread();
			this.picColor.BackColor = this.myColor.Color;
			if (!this.ColorList[this.Index].CurrentColor)
			{
				return;
			}
			this.ROGColorPicker.BackColor = this.picColor.BackColor;
			this.ColorList[this.Index].UserColor = this.myColor.Color;
			this.ColorList[this.Index].Invalidate();
			this.labR.Text = this.picColor.BackColor.R.ToString();
			this.labG.Text = this.picColor.BackColor.G.ToString();
			this.labB.Text = this.picColor.BackColor.B.ToString();
		}

		private void btnApply_MouseUp(object sender, MouseEventArgs e)
		{
			this.SettLight();
		}

		/// <summary>
		/// Builds and sends the full settings report. Combo and trackbar indexes become device
		/// values: tempo index 0/1/2 gives frame 40/30/15, and brightness step 1–5 gives
		/// 50/100/150/200/255. A single-item N/A combo sits at index 0, so it sends frame 40.
		/// LEDentity.Mode is not set here; the effect handler set it earlier.
		/// </summary>
		public void SettLight()
		{
			int colorTempoIndex = 21;
			byte breather = 0;
			byte colorCycle = 0;
			byte breatherValue = 0;
			if (this.myTempo.SelectedIndex == 0)
			{
				breather = 40;
			}
			if (this.myTempo.SelectedIndex == 1)
			{
				breather = 30;
			}
			if (this.myTempo.SelectedIndex == 2)
			{
				breather = 15;
			}
			if (this.myColorTempo.SelectedIndex == 0)
			{
				colorCycle = 40;
			}
			if (this.myColorTempo.SelectedIndex == 1)
			{
				colorCycle = 30;
			}
			if (this.myColorTempo.SelectedIndex == 2)
			{
				colorCycle = 15;
			}
			if (this.myBrightnessBar.Value == 5)
			{
				breatherValue = 255;
			}
			if (this.myBrightnessBar.Value == 4)
			{
				breatherValue = 200;
			}
			if (this.myBrightnessBar.Value == 3)
			{
				breatherValue = 150;
			}
			if (this.myBrightnessBar.Value == 2)
			{
				breatherValue = 100;
			}
			if (this.myBrightnessBar.Value == 1)
			{
				breatherValue = 50;
			}
			// Effect index to ModeIndex: Always 0, Breathing 1, Customize 4, Colorful 2, OFF 3.
			// Only the last three differ from the combo order.
			if (this.myEffect.SelectedIndex == 0)
			{
				this.LEDentity.ModeIndex = 0;
			}
			if (this.myEffect.SelectedIndex == 1)
			{
				this.LEDentity.ModeIndex = 1;
			}
			if (this.myEffect.SelectedIndex == 2)
			{
				this.LEDentity.ModeIndex = 4;
			}
			if (this.myEffect.SelectedIndex == 3)
			{
				this.LEDentity.ModeIndex = 2;
			}
			if (this.myEffect.SelectedIndex == 4)
			{
				this.LEDentity.ModeIndex = 3;
			}
			// Byte 0 stays 0. Bytes 1–3 and 13 are fixed header values. Bytes 4–12 are the seven
			// DPI levels, the current level and the report rate. Bytes 14–20 carry the lighting
			// fields, and bytes 21–41 carry the slot colours. The byte casts keep only the low
			// eight bits of each value.
			byte[] LEDbuff = new byte[65];
			this.LEDentity.BreatherFrame = breather;
			this.LEDentity.ColorCycleFrame = colorCycle;
			// The custom frame is sent with the same value as the colour-cycle frame.
			this.LEDentity.customerFrame = colorCycle;
			this.LEDentity.ColorIndex = this.Index;
			this.LEDentity.LightBreather = breatherValue;
			LEDbuff[1] = 21;
			LEDbuff[2] = 2;
			LEDbuff[3] = 165;
			LEDbuff[4] = (byte)this.MyAdvencedSetting.DPIOne;
			LEDbuff[5] = (byte)this.MyAdvencedSetting.DPITwo;
			LEDbuff[6] = (byte)this.MyAdvencedSetting.DPIThree;
			LEDbuff[7] = (byte)this.MyAdvencedSetting.DPIFour;
			LEDbuff[8] = (byte)this.MyAdvencedSetting.DPIFive;
			LEDbuff[9] = (byte)this.MyAdvencedSetting.DPISix;
			LEDbuff[10] = (byte)this.MyAdvencedSetting.DPISeven;
			LEDbuff[11] = (byte)this.MyAdvencedSetting.CurrentDPILv;
			LEDbuff[12] = (byte)this.MyAdvencedSetting.ReportRate;
			LEDbuff[13] = 165;
			LEDbuff[14] = (byte)this.LEDentity.ModeIndex;
			LEDbuff[15] = (byte)this.LEDentity.BreatherFrame;
			LEDbuff[16] = (byte)this.LEDentity.ColorCycleFrame;
			LEDbuff[17] = (byte)this.LEDentity.customerFrame;
			LEDbuff[18] = (byte)this.LEDentity.ColorIndex;
			LEDbuff[19] = (byte)this.LEDentity.LightBreather;
			LEDbuff[20] = (byte)this.LEDentity.CustomizeColorIndex;
			// The i < 7 check caps the colour block at seven triples, bytes 21–41. For example,
			// slot 2 lands in report bytes 27–29 and in ColorBuff bytes 6–8.
			for (int i = 0; i < this.ColorList.Count; i++)
			{
				if (i < 7)
				{
					ROGColorPicBox box = this.ColorList[i];
					LEDbuff[colorTempoIndex] = box.UserColor.R;
					LEDbuff[colorTempoIndex + 1] = box.UserColor.G;
					LEDbuff[colorTempoIndex + 2] = box.UserColor.B;
					this.LEDentity.ColorBuff[colorTempoIndex - 21] = box.UserColor.R;
					this.LEDentity.ColorBuff[colorTempoIndex - 21 + 1] = box.UserColor.G;
					this.LEDentity.ColorBuff[colorTempoIndex - 21 + 2] = box.UserColor.B;
					colorTempoIndex += 3;
				}
			}
			// The send result is not checked here; the config file is written either way.
			DeviceInfo._findHidBll._myHid.SendToDevice64(LEDbuff);
			this.myxml.ModifyLED(DeviceInfo.m_sCurConfigFile, this.LEDentity);
		}

		/// <summary>
		/// Stops any preview, waits half a second, then restarts the preview that matches the
		/// current Mode. Always and OFF start no thread.
		/// </summary>
		public void ApplyColor()
		{
			this.DisposeThread();
			Thread.Sleep(500);
			switch (this.LEDentity.Mode)
			{
			case LEDentity.LightMode.七彩循环:
				this.IsPlay = true;
				this.QICaiBrightThread = new Thread(new ThreadStart(this.QiCaiColor));
				this.QICaiBrightThread.IsBackground = true;
				this.QICaiBrightThread.Start();
				break;
			case LEDentity.LightMode.呼吸:
				this.IsPlay = true;
				this.BrightThead = new Thread(new ThreadStart(this.delayColor));
				this.BrightThead.IsBackground = true;
				this.BrightThead.Start();
				break;
			case LEDentity.LightMode.用户自定义:
				this.IsPlay = true;
				this.CustomizeColorThread = new Thread(new ThreadStart(this.CustomizeColor));
				this.CustomizeColorThread.IsBackground = true;
				this.CustomizeColorThread.Start();
				break;
			}
		}

		/// <summary>
		/// Shared by all seven slot boxes. Only the left button counts. The preview is stopped
		/// before the mode checks, so in OFF and Colorful a click leaves the preview stopped. The
		/// count passed to UserColor starts at 0.
		/// </summary>
		private void color1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			int count = 0;
			this.DisposeThread();
			if (this.LEDentity.Mode == LEDentity.LightMode.关闭)
			{
				return;
			}
			if (this.LEDentity.Mode == LEDentity.LightMode.七彩循环)
			{
				return;
			}
			switch (this.LEDentity.Mode)
			{
			case LEDentity.LightMode.七彩循环:
				break;
			case LEDentity.LightMode.关闭:
				break;
			case LEDentity.LightMode.呼吸:
				this.BrightColor(sender);
				break;
			case LEDentity.LightMode.常亮:
				this.AlwaysColor(sender);
				break;
			case LEDentity.LightMode.用户自定义:
				this.UserColor(count, sender);
				break;
			}
		}

		/// <summary>
		/// Clears IsPlay, then waits 100 ms so loops between steps can see it and exit. Abort then
		/// ends any thread still sleeping. Exceptions from Abort are swallowed, and the thread
		/// fields are not cleared.
		/// </summary>
		public void DisposeThread()
		{
			try
			{
				this.IsPlay = false;
				Thread.Sleep(100);
				if (this.BrightThead != null)
				{
					this.BrightThead.Abort();
				}
				if (this.CustomizeColorThread != null)
				{
					this.CustomizeColorThread.Abort();
				}
				if (this.QICaiBrightThread != null)
				{
					this.QICaiBrightThread.Abort();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Single-select: clears every slot, marks the clicked one, shows its colour and makes it
		/// the edit target. The sender must be a slot box, since a null from the cast makes the
		/// next line throw.
		/// </summary>
		public void AlwaysColor(object sender)
		{
			ROGColorPicBox box = sender as ROGColorPicBox;
			this.ROGColorPicker.BackColor = box.UserColor;
			this.DefaultCurrentColor();
			box.CurrentColor = true;
			this.picColor.BackColor = box.UserColor;
			this.labR.Text = this.picColor.BackColor.R.ToString();
			this.labG.Text = this.picColor.BackColor.G.ToString();
			this.labB.Text = this.picColor.BackColor.B.ToString();
			box.Invalidate();
			this.Index = Convert.ToInt32(box.Tag);
		}

		/// <summary>
		/// Same as AlwaysColor, then restarts the breathing preview.
		/// </summary>
		public void BrightColor(object sender)
		{
			ROGColorPicBox box = sender as ROGColorPicBox;
			this.ROGColorPicker.BackColor = box.UserColor;
			this.DefaultCurrentColor();
			box.CurrentColor = true;
			this.picColor.BackColor = box.UserColor;
			this.labR.Text = this.picColor.BackColor.R.ToString();
			this.labG.Text = this.picColor.BackColor.G.ToString();
			this.labB.Text = this.picColor.BackColor.B.ToString();
			box.Invalidate();
			this.Index = Convert.ToInt32(box.Tag);
			// No DisposeThread here; its callers stop the previous preview before calling it.
			this.IsPlay = true;
			this.BrightThead = new Thread(new ThreadStart(this.delayColor));
			this.BrightThead.IsBackground = true;
			this.BrightThead.Start();
		}

		/// <summary>
		/// Multi-select toggle for the Customize effect. Bit n of CustomizeColorIndex mirrors
		/// whether slot n is selected. The count records how many slots were selected before this
		/// click.
		/// </summary>
		public void UserColor(int count, object sender)
		{
			ROGColorPicBox box = sender as ROGColorPicBox;
			for (int i = 0; i < this.ColorList.Count; i++)
			{
				if (this.ColorList[i].CurrentColor)
				{
					count++;
				}
			}
			// An unselected slot becomes selected, becomes the edit target, and sets its bit: slot
			// 3 sets bit value 8.
			if (!box.CurrentColor)
			{
				this.ROGColorPicker.BackColor = box.UserColor;
				box.CurrentColor = true;
				this.picColor.BackColor = box.UserColor;
				this.labR.Text = this.picColor.BackColor.R.ToString();
				this.labG.Text = this.picColor.BackColor.G.ToString();
				this.labB.Text = this.picColor.BackColor.B.ToString();
				box.Invalidate();
				this.Index = Convert.ToInt32(box.Tag);
				switch (this.Index)
				{
				case 0:
					this.LEDentity.CustomizeColorIndex |= 1;
					break;
				case 1:
					this.LEDentity.CustomizeColorIndex |= 2;
					break;
				case 2:
					this.LEDentity.CustomizeColorIndex |= 4;
					break;
				case 3:
					this.LEDentity.CustomizeColorIndex |= 8;
					break;
				case 4:
					this.LEDentity.CustomizeColorIndex |= 16;
					break;
				case 5:
					this.LEDentity.CustomizeColorIndex |= 32;
					break;
				case 6:
					this.LEDentity.CustomizeColorIndex |= 64;
					break;
				}
			}
			else if (count == 2)
			{
				for (int j = 0; j < this.ColorList.Count; j++)
				{
					if (this.ColorList[j].CurrentColor)
					{
						this.ROGColorPicker.BackColor = this.ColorList[j].UserColor;
						break;
					}
				}
				this.Index = Convert.ToInt32(box.Tag);
			}
			else
			{
				// Casting the negative mask to byte clears just that slot's bit: -9 becomes 247.
				// For example, with slots 0, 1 and 3 selected (mask 11), clicking slot 3 gives 11
				// & 247 = 3. Index is left as it was.
				int ri = 0;
				switch (Convert.ToInt32(box.Tag))
				{
				case 0:
					ri = -2;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 1:
					ri = -3;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 2:
					ri = -5;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 3:
					ri = -9;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 4:
					ri = -17;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 5:
					ri = -33;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				case 6:
					ri = -65;
					this.LEDentity.CustomizeColorIndex &= (byte)ri;
					break;
				}
				box.CurrentColor = false;
				// The picker then shows the first slot still selected, if any.
				for (int j = 0; j < this.ColorList.Count; j++)
				{
					if (this.ColorList[j].CurrentColor)
					{
						this.ROGColorPicker.BackColor = this.ColorList[j].UserColor;
						break;
					}
				}
				box.Invalidate();
			}
			// color1_MouseDown stopped the preview; it restarts with the new set.
			this.IsPlay = true;
			this.CustomizeColorThread = new Thread(new ThreadStart(this.CustomizeColor));
			this.CustomizeColorThread.IsBackground = true;
			this.CustomizeColorThread.Start();
		}

		/// <summary>
		/// Clears the selection mark on all seven slots and repaints them.
		/// </summary>
		private void DefaultCurrentColor()
		{
			foreach (ROGColorPicBox box in this.ColorList)
			{
				box.CurrentColor = false;
				box.Invalidate();
			}
		}

		/// <summary>
		/// Central mode switch, run whenever the effect combo changes. DrawColor repaints the slots
		/// from RGBList and clears all selections, and the previews stop before the chosen mode's
		/// controls are set. Combos refilled by HxNa, HxLMH, TempoNa or TempoLMH raise their own
		/// handlers, which update ColorTempo and Tempo.
		/// </summary>
		private void myEffect_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.labR.Enabled = true;
			this.labG.Enabled = true;
			this.labB.Enabled = true;
			this.DrawColor();
			this.DisposeThread();
			this.IsPlay = true;
			switch (this.myEffect.SelectedIndex)
			{
			case 0:
				this.LEDentity.Mode = LEDentity.LightMode.常亮;
				this.myColorTempo.Enabled = false;
				this.myTempo.Enabled = false;
				this.myBrightnessBar.Enabled = true;
				this.ROGColorPicker.Enabled = true;
				this.ColorBacEnabled(true, true);
				this.ColorPicEnabled(true);
				this.HxNa();
				this.TempoNa();
				// Selects only the slot at the stored ColorIndex. If that index is outside 0–6, no
				// slot is selected and the sample keeps its previous colour.
				for (int i = 0; i < 7; i++)
				{
					if (this.LEDentity.ColorIndex != i)
					{
						this.ColorList[i].CurrentColor = false;
						this.ColorList[i].Invalidate();
					}
					else
					{
						this.ROGColorPicker.BackColor = this.ColorList[i].UserColor;
						this.picColor.BackColor = this.ROGColorPicker.BackColor;
						this.labR.Text = this.picColor.BackColor.R.ToString();
						this.labG.Text = this.picColor.BackColor.G.ToString();
						this.labB.Text = this.picColor.BackColor.B.ToString();
						this.Index = this.LEDentity.ColorIndex;
						this.ColorList[i].CurrentColor = true;
						this.ColorList[i].Invalidate();
					}
				}
				break;
			case 1:
				this.LEDentity.Mode = LEDentity.LightMode.呼吸;
				this.ColorBacEnabled(true, true);
				this.myTempo.Enabled = true;
				this.HxNa();
				// TempoLMH runs before the thread starts, so Tempo already holds the chosen step
				// delay when delayColor first sleeps.
				this.TempoLMH();
				this.myBrightnessBar.Enabled = true;
				this.ROGColorPicker.Enabled = true;
				this.ColorPicEnabled(true);
				for (int j = 0; j < 7; j++)
				{
					if (this.LEDentity.ColorIndex != j)
					{
						this.ColorList[j].CurrentColor = false;
						this.ColorList[j].Invalidate();
					}
					else
					{
						this.Index = this.LEDentity.ColorIndex;
						this.ROGColorPicker.BackColor = this.ColorList[j].UserColor;
						this.picColor.BackColor = this.ROGColorPicker.BackColor;
						this.labR.Text = this.picColor.BackColor.R.ToString();
						this.labG.Text = this.picColor.BackColor.G.ToString();
						this.labB.Text = this.picColor.BackColor.B.ToString();
						this.ColorList[j].CurrentColor = true;
						this.ColorList[j].Invalidate();
					}
				}
				this.IsPlay = true;
				this.BrightThead = new Thread(new ThreadStart(this.delayColor));
				this.BrightThead.IsBackground = true;
				this.BrightThead.Start();
				break;
			case 2:
				this.LEDentity.Mode = LEDentity.LightMode.用户自定义;
				this.ColorBacEnabled(true, true);
				this.myTempo.Enabled = false;
				this.myColorTempo.Enabled = false;
				this.myBrightnessBar.Enabled = true;
				this.ROGColorPicker.Enabled = true;
				this.ColorPicEnabled(true);
				for (int k = 0; k < this.ColorList.Count; k++)
				{
					this.ColorList[k].CurrentColor = false;
					this.ColorList[k].Invalidate();
				}
				// Restores the selection from the mask. For example, mask 5 selects slots 0 and 2
				// and leaves Index at 2, the highest set bit. The sample and picker show slot 0's
				// colour for every set bit.
				if (this.LEDentity.CustomizeColorIndex > 0)
				{
					for (int l = 0; l < 7; l++)
					{
						int bitCheck = 1 << l;
						int temp = bitCheck & this.LEDentity.CustomizeColorIndex;
						if (temp != 0)
						{
							this.Index = l;
							this.ColorList[l].CurrentColor = true;
							this.ColorList[l].Invalidate();
							this.picColor.BackColor = this.ColorList[0].UserColor;
							this.labR.Text = this.picColor.BackColor.R.ToString();
							this.labG.Text = this.picColor.BackColor.G.ToString();
							this.labB.Text = this.picColor.BackColor.B.ToString();
							this.ROGColorPicker.BackColor = this.picColor.BackColor;
						}
					}
				}
				else
				{
					// With no saved selection, the first two slots are selected, and the mask says so.
					this.LEDentity.CustomizeColorIndex = 3;
					this.ColorList[0].CurrentColor = true;
					this.ColorList[1].CurrentColor = true;
					this.ColorList[0].Invalidate();
					this.ColorList[1].Invalidate();
				}
				this.HxLMH();
				this.TempoNa();
				this.CustomizeColorThread = new Thread(new ThreadStart(this.CustomizeColor));
				this.CustomizeColorThread.IsBackground = true;
				this.CustomizeColorThread.Start();
				break;
			case 3:
				this.LEDentity.Mode = LEDentity.LightMode.七彩循环;
				this.labR.Text = "0";
				this.labG.Text = "0";
				this.labB.Text = "0";
				this.picColor.BackColor = Color.Black;
				this.myTempo.Enabled = false;
				this.myColorTempo.Enabled = true;
				this.myBrightnessBar.Enabled = true;
				this.ROGColorPicker.Enabled = true;
				this.labR.Enabled = false;
				this.labG.Enabled = false;
				this.labB.Enabled = false;
				this.ColorBacEnabled(false, true);
				this.ColorPicEnabled(false);
				// Overwrites the seven slots with the fixed palette. The next effect change paints
				// RGBList back over them.
				this.SetQiCaiColors();
				this.HxLMH();
				this.TempoNa();
				this.QICaiBrightThread = new Thread(new ThreadStart(this.QiCaiColor));
				this.QICaiBrightThread.IsBackground = true;
				this.QICaiBrightThread.Start();
				break;
			case 4:
				// No preview thread is started. IsPlay stays true, but nothing reads it until
				// another preview starts.
				this.LEDentity.Mode = LEDentity.LightMode.关闭;
				this.ColorBacEnabled(false, false);
				this.myTempo.Enabled = false;
				this.myColorTempo.Enabled = false;
				this.myBrightnessBar.Enabled = false;
				this.ROGColorPicker.Enabled = false;
				this.ROGColorPicker.BackColor = Color.Black;
				this.picColor.BackColor = Color.Black;
				this.labR.Text = this.picColor.BackColor.R.ToString();
				this.labG.Text = this.picColor.BackColor.G.ToString();
				this.labB.Text = this.picColor.BackColor.B.ToString();
				this.labR.Enabled = false;
				this.labG.Enabled = false;
				this.labB.Enabled = false;
				this.ColorPicEnabled(false);
				this.HxNa();
				this.TempoNa();
				break;
			}
		}

		/// <summary>
		/// Replaces the choices with a single N/A item and selects it. That raises the tempo
		/// handler with index 0, which sets ColorTempo to 35.
		/// </summary>
		public void HxNa()
		{
			this.myColorTempo.Enabled = false;
			this.myColorTempo.Items.Clear();
			this.myColorTempo.Items.Add("N/A");
			this.myColorTempo.SelectedIndex = 0;
		}

		/// <summary>
		/// Refills three speed choices and selects the one matching the stored frame: 40, 30 and 15
		/// give index 0, 1 and 2. For other values, Clear has left no selection, so ColorTempo
		/// keeps its previous value.
		/// </summary>
		public void HxLMH()
		{
			this.myColorTempo.Enabled = true;
			this.myColorTempo.Items.Clear();
			this.myColorTempo.Items.AddRange(new object[]
			{
				"低",
				"中",
				"高"
			});
			int colorCycleFrame = this.LEDentity.ColorCycleFrame;
			if (colorCycleFrame != 30)
			{
				if (colorCycleFrame != 40)
				{
					if (colorCycleFrame == 15)
					{
						this.myColorTempo.SelectedIndex = 2;
					}
				}
				else
				{
					this.myColorTempo.SelectedIndex = 0;
				}
			}
			else
			{
				this.myColorTempo.SelectedIndex = 1;
			}
		}

		/// <summary>
		/// Same as HxNa for the breathing tempo. Selecting N/A at index 0 sets Tempo to 44.
		/// </summary>
		public void TempoNa()
		{
			this.myTempo.Enabled = false;
			this.myTempo.Items.Clear();
			this.myTempo.Items.Add("N/A");
			this.myTempo.SelectedIndex = 0;
		}

		/// <summary>
		/// Frame 15 selects index 2, 30 selects 1, and anything else selects 0. The selection sets
		/// Tempo through the combo's handler.
		/// </summary>
		public void TempoLMH()
		{
			this.myTempo.Enabled = true;
			this.myTempo.Items.Clear();
			this.myTempo.Items.AddRange(new object[]
			{
				"低",
				"中",
				"高"
			});
			switch (this.LEDentity.BreatherFrame)
			{
			case 15:
				this.myTempo.SelectedIndex = 2;
				break;
			case 30:
				this.myTempo.SelectedIndex = 1;
				break;
			case 45:
				this.myTempo.SelectedIndex = 0;
				break;
			default:
				this.myTempo.SelectedIndex = 0;
				break;
			}
		}

		/// <summary>
		/// IsShow shows or hides the ten preset swatches. type shows or hides the Recent label and
		/// the seven slots. The effect handler passes (true, true) for most effects, (false, true)
		/// for Colorful and (false, false) for OFF.
		/// </summary>
		public void ColorBacEnabled(bool IsShow, bool type)
		{
			this.rogColorPicBox11.Visible = IsShow;
			this.rogColorPicBox12.Visible = IsShow;
			this.rogColorPicBox13.Visible = IsShow;
			this.rogColorPicBox14.Visible = IsShow;
			this.rogColorPicBox15.Visible = IsShow;
			this.rogColorPicBox16.Visible = IsShow;
			this.rogColorPicBox17.Visible = IsShow;
			this.rogColorPicBox18.Visible = IsShow;
			this.rogColorPicBox19.Visible = IsShow;
			this.rogColorPicBox20.Visible = IsShow;
			this.labRecent.Visible = type;
			this.color1.Visible = type;
			this.color2.Visible = type;
			this.color3.Visible = type;
			this.color4.Visible = type;
			this.color5.Visible = type;
			this.color6.Visible = type;
			this.color7.Visible = type;
		}

		/// <summary>
		/// Enables or disables the preset swatches without hiding them.
		/// </summary>
		public void ColorPicEnabled(bool isEnabled)
		{
			foreach (ROGColorPicBox box in this.DefaultColor)
			{
				box.Enabled = isEnabled;
			}
		}

		/// <summary>
		/// Asks textHID for focus before running the mode switch.
		/// </summary>
		private void myEffect_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			this.textHID.Focus();
			this.myEffect_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Shared by all ten presets. The preset colour is copied into slot Index before the mode
		/// checks, so it lands there even in OFF or Colorful and whether or not the slot is
		/// selected. Breathing restarts its preview. In Customize no case matches, so the preview
		/// stays stopped.
		/// </summary>
		private void rogColorPicBox13_MouseDown(object sender, MouseEventArgs e)
		{
			this.DisposeThread();
			ROGColorPicBox box = sender as ROGColorPicBox;
			this.ColorList[this.Index].UserColor = box.UserColor;
			this.ROGColorPicker.BackColor = this.ColorList[this.Index].UserColor;
			this.picColor.BackColor = this.ColorList[this.Index].UserColor;
			this.ColorList[this.Index].Invalidate();
			this.DisposeThread();
			if (this.LEDentity.Mode == LEDentity.LightMode.关闭)
			{
				return;
			}
			if (this.LEDentity.Mode == LEDentity.LightMode.七彩循环)
			{
				return;
			}
			switch (this.LEDentity.Mode)
			{
			case LEDentity.LightMode.七彩循环:
				break;
			case LEDentity.LightMode.关闭:
				break;
			case LEDentity.LightMode.呼吸:
				this.IsPlay = true;
				this.BrightThead = new Thread(new ThreadStart(this.delayColor));
				this.BrightThead.IsBackground = true;
				this.BrightThead.Start();
				break;
			case LEDentity.LightMode.常亮:
				// The selected slot took the colour and stays the one selected.
				this.AlwaysColor(this.ColorList[this.Index]);
				break;
			}
		}

		/// <summary>
		/// Shared by the R, G and B boxes. KeyPress runs before the key changes the text, so the
		/// values read here are the old ones. Only digits, Enter and Backspace get through.
		/// Backspace on a single character sets "0" instead of emptying the box. A lone "0" is
		/// cleared so the typed digit replaces it. The colour goes into slot Index even when that
		/// slot is not selected.
		/// </summary>
		private void labR_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox box = sender as TextBox;
			if (e.KeyChar == '.')
			{
				e.Handled = true;
			}
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\r' && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			if (e.KeyChar == '\b' && box.Text.Trim().Length == 1)
			{
				e.Handled = true;
				box.Text = "0";
				return;
			}
			if (string.IsNullOrEmpty(box.Text))
			{
				e.Handled = true;
				box.Text = "0";
				return;
			}
			if (box.Text.Trim() == "0")
			{
				box.Text = "";
			}
			// Each box is clamped to 0–255. A box that fails to parse, such as one just cleared,
			// counts as 0.
			int R = 0;
			int G = 0;
			int B = 0;
			if (int.TryParse(this.labR.Text, out R))
			{
				if (R > 255)
				{
					e.Handled = true;
					this.labR.Text = "";
					R = 255;
					this.labR.Text = R.ToString();
					this.labR.SelectionStart = this.labR.Text.Length;
				}
				if (R < 0)
				{
					e.Handled = true;
					this.labR.Text = "";
					R = 0;
					this.labR.Text = R.ToString();
					this.labR.SelectionStart = this.labR.Text.Length;
				}
			}
			if (int.TryParse(this.labG.Text, out G))
			{
				if (G > 255)
				{
					e.Handled = true;
					this.labG.Text = "";
					G = 255;
					this.labG.Text = G.ToString();
					this.labG.SelectionStart = this.labG.Text.Length;
				}
				if (G < 0)
				{
					e.Handled = true;
					this.labG.Text = "";
					G = 0;
					this.labG.Text = G.ToString();
					this.labG.SelectionStart = this.labG.Text.Length;
				}
			}
			if (int.TryParse(this.labB.Text, out B))
			{
				if (B > 255)
				{
					e.Handled = true;
					this.labB.Text = "";
					B = 255;
					this.labB.Text = B.ToString();
					this.labB.SelectionStart = this.labB.Text.Length;
				}
				if (B < 0)
				{
					e.Handled = true;
					this.labB.Text = "";
					B = 0;
					this.labB.Text = B.ToString();
					this.labB.SelectionStart = this.labB.Text.Length;
				}
			}
			this.picColor.BackColor = Color.FromArgb(R, G, B);
			this.ROGColorPicker.BackColor = this.picColor.BackColor;
			this.ColorList[this.Index].UserColor = this.picColor.BackColor;
			this.ColorList[this.Index].Invalidate();
		}

		private void labR_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// KeyUp runs after the key has changed the text, so Down sees the new value. For example,
		/// typing a third 0 into "30" gives 300, which Down clamps to 255.
		/// </summary>
		private void labR_KeyUp(object sender, KeyEventArgs e)
		{
			this.Down();
		}

		/// <summary>
		/// Returns while any box is empty. Otherwise it clamps each value to 0–255 and updates the
		/// sample and picker. It changes the slot only if that slot is selected.
		/// </summary>
		public void Down()
		{
			int R = 0;
			int G = 0;
			int B = 0;
			if (string.IsNullOrEmpty(this.labR.Text.Trim()))
			{
				return;
			}
			if (string.IsNullOrEmpty(this.labG.Text.Trim()))
			{
				return;
			}
			if (string.IsNullOrEmpty(this.labB.Text.Trim()))
			{
				return;
			}
			if (int.TryParse(this.labR.Text, out R))
			{
				if (R > 255)
				{
					this.labR.Text = "";
					R = 255;
					this.labR.Text = R.ToString();
					this.labR.SelectionStart = this.labR.Text.Length;
				}
				if (R < 0)
				{
					this.labR.Text = "";
					R = 0;
					this.labR.Text = R.ToString();
					this.labR.SelectionStart = this.labR.Text.Length;
				}
			}
			if (int.TryParse(this.labG.Text, out G))
			{
				if (G > 255)
				{
					this.labG.Text = "";
					G = 255;
					this.labG.Text = G.ToString();
					this.labG.SelectionStart = this.labG.Text.Length;
				}
				if (G < 0)
				{
					this.labG.Text = "";
					G = 0;
					this.labG.Text = G.ToString();
					this.labG.SelectionStart = this.labG.Text.Length;
				}
			}
			if (int.TryParse(this.labB.Text, out B))
			{
				if (B > 255)
				{
					this.labB.Text = "";
					B = 255;
					this.labB.Text = B.ToString();
					this.labB.SelectionStart = this.labB.Text.Length;
				}
				if (B < 0)
				{
					this.labB.Text = "";
					B = 0;
					this.labB.Text = B.ToString();
					this.labB.SelectionStart = this.labB.Text.Length;
				}
			}
			this.picColor.BackColor = Color.FromArgb(R, G, B);
			this.ROGColorPicker.BackColor = this.picColor.BackColor;
			if (!this.ColorList[this.Index].CurrentColor)
			{
				return;
			}
			this.ColorList[this.Index].UserColor = this.picColor.BackColor;
			this.ColorList[this.Index].Invalidate();
		}

		/// <summary>
		/// Sends ResetBuff first. If the send fails, nothing else changes. After stopping previews
		/// and waiting one second, it sets the entity to the same values bytes 14–20 of the reset
		/// report carry, saves it and reloads the controls. Mask 127 selects all seven slots.
		/// </summary>
		private void btnResetting_MouseUp(object sender, MouseEventArgs e)
		{
			if (!DeviceInfo._findHidBll._myHid.SendToDevice64(this.ResetBuff))
			{
				return;
			}
			this.DisposeThread();
			Thread.Sleep(1000);
			this.LEDentity.ModeIndex = 2;
			this.LEDentity.BreatherFrame = 30;
			this.LEDentity.ColorCycleFrame = 30;
			this.LEDentity.customerFrame = 30;
			this.LEDentity.ColorIndex = 1;
			this.LEDentity.Mode = LEDentity.LightMode.七彩循环;
			this.LEDentity.LightBreather = 255;
			this.LEDentity.CustomizeColorIndex = 127;
			// Copies the seven colour triples (bytes 21–41) into the entity's colour buffer.
			Array.Copy(this.ResetBuff, 21, this.LEDentity.ColorBuff, 0, 21);
			this.myxml.ModifyLED(DeviceInfo.m_sCurConfigFile, this.LEDentity);
			this.AddColor();
			this.GetColor();
			this.ControlInit();
			this.IsPlay = true;
			// If ControlInit already chose index 3, this assignment raises no event.
			this.myEffect.SelectedIndex = 3;
			// When ControlInit switched the effect, its handler has started the preview already.
			if (this.QICaiBrightThread == null || !this.QICaiBrightThread.IsAlive)
			{
				this.QICaiBrightThread = new Thread(new ThreadStart(this.QiCaiColor));
				this.QICaiBrightThread.IsBackground = true;
				this.QICaiBrightThread.Start();
			}
		}

		/// <summary>
		/// Uses the same header and settings layout as SettLight. Bytes 14–20 hold fixed lighting
		/// defaults and bytes 21–41 hold seven colour triples. These are then parsed into RGBReset,
		/// three bytes per entry, giving seven entries.
		/// </summary>
		private void InItResetBuff()
		{
			this.ResetBuff[1] = 21;
			this.ResetBuff[2] = 2;
			this.ResetBuff[3] = 165;
			this.ResetBuff[4] = (byte)this.MyAdvencedSetting.DPIOne;
			this.ResetBuff[5] = (byte)this.MyAdvencedSetting.DPITwo;
			this.ResetBuff[6] = (byte)this.MyAdvencedSetting.DPIThree;
			this.ResetBuff[7] = (byte)this.MyAdvencedSetting.DPIFour;
			this.ResetBuff[8] = (byte)this.MyAdvencedSetting.DPIFive;
			this.ResetBuff[9] = (byte)this.MyAdvencedSetting.DPISix;
			this.ResetBuff[10] = (byte)this.MyAdvencedSetting.DPISeven;
			this.ResetBuff[11] = (byte)this.MyAdvencedSetting.CurrentDPILv;
			this.ResetBuff[12] = (byte)this.MyAdvencedSetting.ReportRate;
			this.ResetBuff[13] = 165;
			this.ResetBuff[14] = 2;
			this.ResetBuff[15] = 30;
			this.ResetBuff[16] = 30;
			this.ResetBuff[17] = 30;
			this.ResetBuff[18] = 1;
			this.ResetBuff[19] = byte.MaxValue;
			this.ResetBuff[20] = 127;
			this.ResetBuff[21] = byte.MaxValue;
			this.ResetBuff[22] = 0;
			this.ResetBuff[23] = 0;
			this.ResetBuff[24] = byte.MaxValue;
			this.ResetBuff[25] = 128;
			this.ResetBuff[26] = 0;
			this.ResetBuff[27] = byte.MaxValue;
			this.ResetBuff[28] = byte.MaxValue;
			this.ResetBuff[29] = 0;
			this.ResetBuff[30] = 0;
			this.ResetBuff[31] = byte.MaxValue;
			this.ResetBuff[32] = 0;
			this.ResetBuff[33] = 0;
			this.ResetBuff[34] = byte.MaxValue;
			this.ResetBuff[35] = byte.MaxValue;
			this.ResetBuff[36] = 128;
			this.ResetBuff[37] = 0;
			this.ResetBuff[38] = byte.MaxValue;
			this.ResetBuff[39] = byte.MaxValue;
			this.ResetBuff[40] = byte.MaxValue;
			this.ResetBuff[41] = byte.MaxValue;
			byte[] rgbBuff = new byte[21];
			Array.Copy(this.ResetBuff, 21, rgbBuff, 0, 21);
			this.RGBReset.Clear();
			int rgbTempo = 0;
			while (rgbTempo < rgbBuff.Length)
			{
				RGB rgb = default(RGB);
				rgb.R = rgbBuff[rgbTempo];
				rgb.G = rgbBuff[rgbTempo + 1];
				rgb.B = rgbBuff[rgbTempo + 2];
				this.RGBReset.Add(rgb);
				rgbTempo += 3;
			}
		}

		/// <summary>
		/// Twenty-one bytes, three per slot, applied to the seven slots in list order. A list
		/// longer than seven would read past the table.
		/// </summary>
		public void SetQiCaiColors()
		{
			byte[] colorBuff = new byte[]
			{
				byte.MaxValue,
				0,
				0,
				byte.MaxValue,
				0,
				byte.MaxValue,
				0,
				0,
				byte.MaxValue,
				0,
				byte.MaxValue,
				byte.MaxValue,
				0,
				byte.MaxValue,
				0,
				byte.MaxValue,
				byte.MaxValue,
				0,
				byte.MaxValue,
				byte.MaxValue,
				byte.MaxValue
			};
			int RGBTempo = 0;
			for (int i = 0; i < this.ColorList.Count; i++)
			{
				this.ColorList[i].UserColor = Color.FromArgb(colorBuff[RGBTempo], colorBuff[RGBTempo + 1], colorBuff[RGBTempo + 2]);
				this.ColorList[i].Invalidate();
				RGBTempo += 3;
			}
		}

		/// <summary>
		/// Colour-cycle preview. Channels step by 2 from 0, so they hit 254 exactly and each
		/// equality test can pass. Phases: 0 raises R; 1 raises B; 2 lowers R; 3 raises G; 4 lowers
		/// B; 5 raises R; 6 raises B; 7 lowers G and B together, then returns to phase 1. Phase 0
		/// runs only once. Each ramp is 127 steps, about 2.5 s at ColorTempo 20.
		/// </summary>
		public void QiCaiColor()
		{
			int phase = 0;
			this.R = 0;
			this.G = 0;
			this.B = 0;
			try
			{
				while (this.IsPlay)
				{
					switch (phase)
					{
					case 0:
						if (this.R < 254 && this.G == 0 && this.B == 0)
						{
							this.R += 2;
						}
						if (this.R == 254 && this.G == 0 && this.B == 0)
						{
							phase = 1;
						}
						break;
					case 1:
						if (this.R == 254 && this.G == 0 && this.B < 254)
						{
							this.B += 2;
						}
						if (this.R == 254 && this.G == 0 && this.B == 254)
						{
							phase = 2;
						}
						break;
					case 2:
						if (this.R > 0 && this.G == 0 && this.B == 254)
						{
							this.R -= 2;
						}
						if (this.R == 0 && this.G == 0 && this.B == 254)
						{
							phase = 3;
						}
						break;
					case 3:
						if (this.R == 0 && this.G < 254 && this.B == 254)
						{
							this.G += 2;
						}
						if (this.R == 0 && this.G == 254 && this.B == 254)
						{
							phase = 4;
						}
						break;
					case 4:
						if (this.R == 0 && this.G == 254 && this.B > 0)
						{
							this.B -= 2;
						}
						if (this.R == 0 && this.G == 254 && this.B == 0)
						{
							phase = 5;
						}
						break;
					case 5:
						if (this.R < 254)
						{
							this.R += 2;
						}
						if (this.R == 254 && this.G == 254 && this.B == 0)
						{
							phase = 6;
						}
						break;
					case 6:
						if (this.B < 254)
						{
							this.B += 2;
						}
						if (this.R == 254 && this.G == 254 && this.B == 254)
						{
							phase = 7;
						}
						break;
					case 7:
						if (this.G > 0)
						{
							this.G -= 2;
						}
						if (this.B > 0)
						{
							this.B -= 2;
						}
						if (this.R == 254 && this.G == 0 && this.B == 0)
						{
							phase = 1;
						}
						break;
					}
					// A step is skipped only when no condition matches. The sleep still runs, so
					// the loop keeps checking IsPlay.
					Thread.Sleep(this.ColorTempo);
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Customize preview. It captures the selected slots' colours once at start, so a change of
		/// selection needs a new thread, which UserColor starts. It begins at the first colour,
		/// fades every channel down by 1 per step to black, moves to the next colour (wrapping to
		/// the first), and fades back up.
		/// </summary>
		public void CustomizeColor()
		{
			try
			{
				int ColorCount = 0;
				bool isChange = false;
				ArrayList colors = new ArrayList();
				for (int i = 0; i < this.ColorList.Count; i++)
				{
					if (this.ColorList[i].CurrentColor)
					{
						colors.Add(this.ColorList[i].UserColor);
					}
				}
				// The list holds only the selected slots. With none selected, colors[0] throws, the
				// catch swallows it, and the thread ends.
				this.R = Convert.ToInt32(((Color)colors[ColorCount]).R);
				this.G = Convert.ToInt32(((Color)colors[ColorCount]).G);
				this.B = Convert.ToInt32(((Color)colors[ColorCount]).B);
				while (this.IsPlay)
				{
					if (isChange)
					{
						this.ResR = Convert.ToInt32(((Color)colors[ColorCount]).R);
						this.ResG = Convert.ToInt32(((Color)colors[ColorCount]).G);
						this.ResB = Convert.ToInt32(((Color)colors[ColorCount]).B);
						if (this.R < this.ResR)
						{
							this.R++;
						}
						if (this.G < this.ResG)
						{
							this.G++;
						}
						if (this.B < this.ResB)
						{
							this.B++;
						}
						// Fade-up ends once every channel has reached its target. Channels rise
						// together by 1, so the highest channel sets the length: a target of (200,
						// 100, 0) takes 200 steps, about 5.8 s at Tempo 29.
						if (this.R >= this.ResR && this.G >= this.ResG && this.B >= this.ResB)
						{
							isChange = false;
						}
					}
					else
					{
						if (this.R > 0)
						{
							this.R--;
						}
						if (this.G > 0)
						{
							this.G--;
						}
						if (this.B > 0)
						{
							this.B--;
						}
						if (this.R == 0 && this.G == 0 && this.B == 0)
						{
							isChange = true;
							if (ColorCount + 1 < colors.Count)
							{
								ColorCount++;
							}
							else
							{
								ColorCount = 0;
							}
							// The step that reaches black skips the sleep and starts fading up at
							// once.
							continue;
						}
					}
					Thread.Sleep(this.Tempo);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Breathing preview. It starts at the target colour, fades down by 1 per channel each step
		/// to black, then climbs back to the target, and repeats. A black target matches both end
		/// tests on every step, so the colour stays black.
		/// </summary>
		public void delayColor()
		{
			try
			{
				this.R = this.ResR;
				this.G = this.ResG;
				this.B = this.ResB;
				bool isChange = false;
				while (this.IsPlay)
				{
					if (this.R > 0 && !isChange)
					{
						this.R--;
					}
					if (this.G > 0 && !isChange)
					{
						this.G--;
					}
					if (this.B > 0 && !isChange)
					{
						this.B--;
					}
					if (this.R < this.ResR && isChange)
					{
						this.R++;
					}
					if (this.G < this.ResG && isChange)
					{
						this.G++;
					}
					if (this.B < this.ResB && isChange)
					{
						this.B++;
					}
					if (this.R == 0 && this.G == 0 && this.B == 0)
					{
						isChange = true;
					}
					if (this.R >= this.ResR && this.G >= this.ResG && this.B >= this.ResB)
					{
						isChange = false;
					}
					Thread.Sleep(this.Tempo);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Index -1, raised when Items.Clear empties the list, matches no case and leaves Tempo
		/// unchanged.
		/// </summary>
		private void myTempo_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.myTempo.SelectedIndex)
			{
			case 0:
				this.Tempo = 44;
				break;
			case 1:
				this.Tempo = 29;
				break;
			case 2:
				this.Tempo = 14;
				break;
			}
		}

		/// <summary>
		/// Same pattern for the colour-cycle speed used by QiCaiColor.
		/// </summary>
		private void myColorTempo_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.myColorTempo.SelectedIndex)
			{
			case 0:
				this.ColorTempo = 35;
				break;
			case 1:
				this.ColorTempo = 20;
				break;
			case 2:
				this.ColorTempo = 10;
				break;
			}
		}

		/// <summary>
		/// Releases the designer components. The FormClosing handler stops the preview threads;
		/// this method does not.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires the events. The seven slots share
		/// color1_MouseDown, and their Tags "0" to "6" are the slot numbers. The ten presets share
		/// rogColorPicBox13_MouseDown. The R, G and B boxes share the labR handlers. The effect
		/// combo raises the _1 handler. The tempo combos start with English labels, which HxLMH and
		/// TempoLMH later replace.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ROGLightingBundle));
			this.picColor = new PictureBox();
			this.label1 = new Label();
			this.labLightngEffect = new Label();
			this.labTempo = new Label();
			this.labspeed = new Label();
			this.labBrightness = new Label();
			this.labColorPicker = new Label();
			this.labRecent = new Label();
			this.labDefaultColor = new Label();
			this.labColor = new Label();
			this.textHID = new TextBox();
			this.labR = new TextBox();
			this.labG = new TextBox();
			this.labB = new TextBox();
			this.labTitle = new Label();
			this.panelColor = new PanelEx();
			this.panelCurrentColor = new PanelEx();
			this.color5 = new ROGColorPicBox();
			this.color1 = new ROGColorPicBox();
			this.color2 = new ROGColorPicBox();
			this.color3 = new ROGColorPicBox();
			this.color4 = new ROGColorPicBox();
			this.color6 = new ROGColorPicBox();
			this.color7 = new ROGColorPicBox();
			this.rogColorPicBox16 = new ROGColorPicBox();
			this.rogColorPicBox17 = new ROGColorPicBox();
			this.rogColorPicBox18 = new ROGColorPicBox();
			this.rogColorPicBox19 = new ROGColorPicBox();
			this.rogColorPicBox20 = new ROGColorPicBox();
			this.rogColorPicBox15 = new ROGColorPicBox();
			this.rogColorPicBox14 = new ROGColorPicBox();
			this.rogColorPicBox13 = new ROGColorPicBox();
			this.rogColorPicBox12 = new ROGColorPicBox();
			this.rogColorPicBox11 = new ROGColorPicBox();
			this.ROGColorPicker = new ROGColorPicKerEx();
			this.myColorTempo = new AdComboxEx();
			this.myTempo = new AdComboxEx();
			this.myEffect = new AdComboxEx();
			this.btnResetting = new ImageButton();
			this.btnCancel = new ImageButton();
			this.btnApply = new ImageButton();
			this.panelDefault = new PanelEx();
			this.myBrightnessBar = new TrackBar();
			this.myColor = new ROGColor();
			((ISupportInitialize)this.picColor).BeginInit();
			this.panelCurrentColor.SuspendLayout();
			((ISupportInitialize)this.color5).BeginInit();
			((ISupportInitialize)this.color1).BeginInit();
			((ISupportInitialize)this.color2).BeginInit();
			((ISupportInitialize)this.color3).BeginInit();
			((ISupportInitialize)this.color4).BeginInit();
			((ISupportInitialize)this.color6).BeginInit();
			((ISupportInitialize)this.color7).BeginInit();
			((ISupportInitialize)this.rogColorPicBox16).BeginInit();
			((ISupportInitialize)this.rogColorPicBox17).BeginInit();
			((ISupportInitialize)this.rogColorPicBox18).BeginInit();
			((ISupportInitialize)this.rogColorPicBox19).BeginInit();
			((ISupportInitialize)this.rogColorPicBox20).BeginInit();
			((ISupportInitialize)this.rogColorPicBox15).BeginInit();
			((ISupportInitialize)this.rogColorPicBox14).BeginInit();
			((ISupportInitialize)this.rogColorPicBox13).BeginInit();
			((ISupportInitialize)this.rogColorPicBox12).BeginInit();
			((ISupportInitialize)this.rogColorPicBox11).BeginInit();
			((ISupportInitialize)this.ROGColorPicker).BeginInit();
			((ISupportInitialize)this.btnResetting).BeginInit();
			((ISupportInitialize)this.btnCancel).BeginInit();
			((ISupportInitialize)this.btnApply).BeginInit();
			this.myBrightnessBar.BeginInit();
			base.SuspendLayout();
			this.picColor.BackColor = Color.Transparent;
			this.picColor.Location = new Point(278, 342);
			this.picColor.Name = "picColor";
			this.picColor.Size = new Size(59, 81);
			this.picColor.TabIndex = 221;
			this.picColor.TabStop = false;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(82, 60);
			this.label1.Name = "label1";
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 226;
			this.label1.Text = "label1";
			this.labLightngEffect.AutoSize = true;
			this.labLightngEffect.BackColor = Color.Transparent;
			this.labLightngEffect.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labLightngEffect.ForeColor = Color.White;
			this.labLightngEffect.Location = new Point(82, 67);
			this.labLightngEffect.Name = "labLightngEffect";
			this.labLightngEffect.Size = new Size(110, 14);
			this.labLightngEffect.TabIndex = 227;
			this.labLightngEffect.Text = "Lighting Effect";
			this.labTempo.AutoSize = true;
			this.labTempo.BackColor = Color.Transparent;
			this.labTempo.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labTempo.ForeColor = Color.White;
			this.labTempo.Location = new Point(82, 112);
			this.labTempo.Name = "labTempo";
			this.labTempo.Size = new Size(52, 14);
			this.labTempo.TabIndex = 228;
			this.labTempo.Text = "Tempo";
			this.labspeed.AutoSize = true;
			this.labspeed.BackColor = Color.Transparent;
			this.labspeed.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labspeed.ForeColor = Color.White;
			this.labspeed.Location = new Point(82, 156);
			this.labspeed.Name = "labspeed";
			this.labspeed.Size = new Size(111, 14);
			this.labspeed.TabIndex = 229;
			this.labspeed.Text = "Lighting Tempo";
			this.labBrightness.AutoSize = true;
			this.labBrightness.BackColor = Color.Transparent;
			this.labBrightness.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labBrightness.ForeColor = Color.White;
			this.labBrightness.Location = new Point(82, 201);
			this.labBrightness.Name = "labBrightness";
			this.labBrightness.Size = new Size(81, 14);
			this.labBrightness.TabIndex = 230;
			this.labBrightness.Text = "Brightness";
			this.labColorPicker.AutoSize = true;
			this.labColorPicker.BackColor = Color.Transparent;
			this.labColorPicker.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labColorPicker.ForeColor = Color.White;
			this.labColorPicker.Location = new Point(82, 245);
			this.labColorPicker.Name = "labColorPicker";
			this.labColorPicker.Size = new Size(91, 14);
			this.labColorPicker.TabIndex = 231;
			this.labColorPicker.Text = "Color Picker";
			this.labRecent.AutoSize = true;
			this.labRecent.BackColor = Color.Transparent;
			this.labRecent.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labRecent.ForeColor = Color.White;
			this.labRecent.Location = new Point(449, 378);
			this.labRecent.Name = "labRecent";
			this.labRecent.Size = new Size(56, 14);
			this.labRecent.TabIndex = 260;
			this.labRecent.Text = "Recent";
			this.labDefaultColor.AutoSize = true;
			this.labDefaultColor.BackColor = Color.Transparent;
			this.labDefaultColor.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labDefaultColor.ForeColor = Color.White;
			this.labDefaultColor.Location = new Point(450, 287);
			this.labDefaultColor.Name = "labDefaultColor";
			this.labDefaultColor.Size = new Size(57, 14);
			this.labDefaultColor.TabIndex = 261;
			this.labDefaultColor.Text = "Default";
			this.labColor.AutoSize = true;
			this.labColor.BackColor = Color.Transparent;
			this.labColor.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labColor.ForeColor = Color.White;
			this.labColor.Location = new Point(274, 318);
			this.labColor.Name = "labColor";
			this.labColor.Size = new Size(60, 14);
			this.labColor.TabIndex = 262;
			this.labColor.Text = "COLOR";
			this.textHID.BackColor = Color.Black;
			this.textHID.BorderStyle = BorderStyle.None;
			this.textHID.Location = new Point(559, 3);
			this.textHID.Name = "textHID";
			this.textHID.Size = new Size(100, 14);
			this.textHID.TabIndex = 263;
			this.textHID.Visible = false;
			this.labR.BackColor = Color.FromArgb(34, 34, 34);
			this.labR.BorderStyle = BorderStyle.None;
			this.labR.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labR.ForeColor = Color.White;
			this.labR.Location = new Point(373, 344);
			this.labR.MaxLength = 3;
			this.labR.Name = "labR";
			this.labR.Size = new Size(40, 15);
			this.labR.TabIndex = 265;
			this.labR.Text = "0";
			this.labR.TextAlign = HorizontalAlignment.Center;
			this.labR.KeyPress += this.labR_KeyPress;
			this.labR.KeyUp += this.labR_KeyUp;
			this.labR.MouseMove += this.labR_MouseMove;
			this.labG.BackColor = Color.FromArgb(34, 34, 34);
			this.labG.BorderStyle = BorderStyle.None;
			this.labG.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labG.ForeColor = Color.White;
			this.labG.Location = new Point(373, 375);
			this.labG.MaxLength = 3;
			this.labG.Name = "labG";
			this.labG.Size = new Size(40, 15);
			this.labG.TabIndex = 266;
			this.labG.Text = "0";
			this.labG.TextAlign = HorizontalAlignment.Center;
			this.labG.KeyPress += this.labR_KeyPress;
			this.labG.KeyUp += this.labR_KeyUp;
			this.labG.MouseMove += this.labR_MouseMove;
			this.labB.BackColor = Color.FromArgb(34, 34, 34);
			this.labB.BorderStyle = BorderStyle.None;
			this.labB.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labB.ForeColor = Color.White;
			this.labB.Location = new Point(373, 406);
			this.labB.MaxLength = 3;
			this.labB.Name = "labB";
			this.labB.Size = new Size(40, 15);
			this.labB.TabIndex = 267;
			this.labB.Text = "0";
			this.labB.TextAlign = HorizontalAlignment.Center;
			this.labB.KeyPress += this.labR_KeyPress;
			this.labB.KeyUp += this.labR_KeyUp;
			this.labB.MouseMove += this.labR_MouseMove;
			this.labTitle.AutoSize = true;
			this.labTitle.BackColor = Color.Transparent;
			this.labTitle.Font = new Font("Xolonium", 15f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labTitle.ForeColor = Color.White;
			this.labTitle.Location = new Point(8, 10);
			this.labTitle.Name = "labTitle";
			this.labTitle.Size = new Size(192, 23);
			this.labTitle.TabIndex = 270;
			this.labTitle.Text = "Lighting Setting";
			this.labTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.panelColor.Location = new Point(29, 231);
			this.panelColor.Name = "panelColor";
			this.panelColor.Size = new Size(320, 44);
			this.panelColor.TabIndex = 265;
			this.panelCurrentColor.Controls.Add(this.color5);
			this.panelCurrentColor.Controls.Add(this.color1);
			this.panelCurrentColor.Controls.Add(this.color2);
			this.panelCurrentColor.Controls.Add(this.color3);
			this.panelCurrentColor.Controls.Add(this.color4);
			this.panelCurrentColor.Controls.Add(this.color6);
			this.panelCurrentColor.Controls.Add(this.color7);
			this.panelCurrentColor.Location = new Point(445, 395);
			this.panelCurrentColor.Name = "panelCurrentColor";
			this.panelCurrentColor.Size = new Size(205, 60);
			this.panelCurrentColor.TabIndex = 264;
			this.color5.BackColor = Color.Black;
			this.color5.CurrentColor = false;
			this.color5.Location = new Point(113, 7);
			this.color5.Name = "color5";
			this.color5.Size = new Size(26, 26);
			this.color5.TabIndex = 242;
			this.color5.TabStop = false;
			this.color5.Tag = "4";
			this.color5.UserColor = Color.White;
			this.color5.MouseDown += this.color1_MouseDown;
			this.color1.BackColor = Color.Black;
			this.color1.CurrentColor = true;
			this.color1.Location = new Point(9, 7);
			this.color1.Name = "color1";
			this.color1.Size = new Size(26, 26);
			this.color1.TabIndex = 238;
			this.color1.TabStop = false;
			this.color1.Tag = "0";
			this.color1.UserColor = Color.Maroon;
			this.color1.MouseDown += this.color1_MouseDown;
			this.color2.BackColor = Color.Black;
			this.color2.CurrentColor = false;
			this.color2.Location = new Point(35, 7);
			this.color2.Name = "color2";
			this.color2.Size = new Size(26, 26);
			this.color2.TabIndex = 239;
			this.color2.TabStop = false;
			this.color2.Tag = "1";
			this.color2.UserColor = Color.White;
			this.color2.MouseDown += this.color1_MouseDown;
			this.color3.BackColor = Color.Black;
			this.color3.CurrentColor = false;
			this.color3.Location = new Point(61, 7);
			this.color3.Name = "color3";
			this.color3.Size = new Size(26, 26);
			this.color3.TabIndex = 240;
			this.color3.TabStop = false;
			this.color3.Tag = "2";
			this.color3.UserColor = Color.White;
			this.color3.MouseDown += this.color1_MouseDown;
			this.color4.BackColor = Color.Black;
			this.color4.CurrentColor = false;
			this.color4.Location = new Point(87, 7);
			this.color4.Name = "color4";
			this.color4.Size = new Size(26, 26);
			this.color4.TabIndex = 241;
			this.color4.TabStop = false;
			this.color4.Tag = "3";
			this.color4.UserColor = Color.White;
			this.color4.MouseDown += this.color1_MouseDown;
			this.color6.BackColor = Color.Black;
			this.color6.CurrentColor = true;
			this.color6.Location = new Point(139, 7);
			this.color6.Name = "color6";
			this.color6.Size = new Size(26, 26);
			this.color6.TabIndex = 245;
			this.color6.TabStop = false;
			this.color6.Tag = "5";
			this.color6.UserColor = Color.White;
			this.color6.MouseDown += this.color1_MouseDown;
			this.color7.BackColor = Color.Black;
			this.color7.CurrentColor = false;
			this.color7.Location = new Point(165, 7);
			this.color7.Name = "color7";
			this.color7.Size = new Size(26, 26);
			this.color7.TabIndex = 246;
			this.color7.TabStop = false;
			this.color7.Tag = "6";
			this.color7.UserColor = Color.White;
			this.color7.MouseDown += this.color1_MouseDown;
			this.rogColorPicBox16.BackColor = Color.Black;
			this.rogColorPicBox16.CurrentColor = false;
			this.rogColorPicBox16.Location = new Point(570, 333);
			this.rogColorPicBox16.Name = "rogColorPicBox16";
			this.rogColorPicBox16.Size = new Size(26, 26);
			this.rogColorPicBox16.TabIndex = 259;
			this.rogColorPicBox16.TabStop = false;
			this.rogColorPicBox16.UserColor = Color.FromArgb(64, 0, 0);
			this.rogColorPicBox16.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox17.BackColor = Color.Black;
			this.rogColorPicBox17.CurrentColor = false;
			this.rogColorPicBox17.Location = new Point(540, 333);
			this.rogColorPicBox17.Name = "rogColorPicBox17";
			this.rogColorPicBox17.Size = new Size(26, 26);
			this.rogColorPicBox17.TabIndex = 258;
			this.rogColorPicBox17.TabStop = false;
			this.rogColorPicBox17.UserColor = Color.FromArgb(192, 255, 192);
			this.rogColorPicBox17.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox18.BackColor = Color.Black;
			this.rogColorPicBox18.CurrentColor = false;
			this.rogColorPicBox18.Location = new Point(511, 333);
			this.rogColorPicBox18.Name = "rogColorPicBox18";
			this.rogColorPicBox18.Size = new Size(26, 26);
			this.rogColorPicBox18.TabIndex = 257;
			this.rogColorPicBox18.TabStop = false;
			this.rogColorPicBox18.UserColor = Color.FromArgb(192, 64, 0);
			this.rogColorPicBox18.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox19.BackColor = Color.Black;
			this.rogColorPicBox19.CurrentColor = false;
			this.rogColorPicBox19.Location = new Point(482, 333);
			this.rogColorPicBox19.Name = "rogColorPicBox19";
			this.rogColorPicBox19.Size = new Size(26, 26);
			this.rogColorPicBox19.TabIndex = 256;
			this.rogColorPicBox19.TabStop = false;
			this.rogColorPicBox19.UserColor = Color.FromArgb(192, 0, 0);
			this.rogColorPicBox19.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox20.BackColor = Color.Black;
			this.rogColorPicBox20.CurrentColor = false;
			this.rogColorPicBox20.Location = new Point(453, 333);
			this.rogColorPicBox20.Name = "rogColorPicBox20";
			this.rogColorPicBox20.Size = new Size(26, 26);
			this.rogColorPicBox20.TabIndex = 255;
			this.rogColorPicBox20.TabStop = false;
			this.rogColorPicBox20.UserColor = Color.Magenta;
			this.rogColorPicBox20.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox15.BackColor = Color.Black;
			this.rogColorPicBox15.CurrentColor = false;
			this.rogColorPicBox15.Location = new Point(570, 306);
			this.rogColorPicBox15.Name = "rogColorPicBox15";
			this.rogColorPicBox15.Size = new Size(26, 26);
			this.rogColorPicBox15.TabIndex = 254;
			this.rogColorPicBox15.TabStop = false;
			this.rogColorPicBox15.UserColor = Color.Blue;
			this.rogColorPicBox15.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox14.BackColor = Color.Black;
			this.rogColorPicBox14.CurrentColor = false;
			this.rogColorPicBox14.Location = new Point(540, 306);
			this.rogColorPicBox14.Name = "rogColorPicBox14";
			this.rogColorPicBox14.Size = new Size(26, 26);
			this.rogColorPicBox14.TabIndex = 253;
			this.rogColorPicBox14.TabStop = false;
			this.rogColorPicBox14.UserColor = Color.Yellow;
			this.rogColorPicBox14.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox13.BackColor = Color.Black;
			this.rogColorPicBox13.CurrentColor = false;
			this.rogColorPicBox13.Location = new Point(511, 306);
			this.rogColorPicBox13.Name = "rogColorPicBox13";
			this.rogColorPicBox13.Size = new Size(26, 26);
			this.rogColorPicBox13.TabIndex = 252;
			this.rogColorPicBox13.TabStop = false;
			this.rogColorPicBox13.UserColor = Color.Lime;
			this.rogColorPicBox13.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox12.BackColor = Color.Black;
			this.rogColorPicBox12.CurrentColor = false;
			this.rogColorPicBox12.Location = new Point(482, 306);
			this.rogColorPicBox12.Name = "rogColorPicBox12";
			this.rogColorPicBox12.Size = new Size(26, 26);
			this.rogColorPicBox12.TabIndex = 251;
			this.rogColorPicBox12.TabStop = false;
			this.rogColorPicBox12.UserColor = Color.Cyan;
			this.rogColorPicBox12.MouseDown += this.rogColorPicBox13_MouseDown;
			this.rogColorPicBox11.BackColor = Color.Black;
			this.rogColorPicBox11.CurrentColor = false;
			this.rogColorPicBox11.Location = new Point(453, 306);
			this.rogColorPicBox11.Name = "rogColorPicBox11";
			this.rogColorPicBox11.Size = new Size(26, 26);
			this.rogColorPicBox11.TabIndex = 250;
			this.rogColorPicBox11.TabStop = false;
			this.rogColorPicBox11.UserColor = Color.Red;
			this.rogColorPicBox11.MouseDown += this.rogColorPicBox13_MouseDown;
			this.ROGColorPicker.BackColor = Color.Transparent;
			this.ROGColorPicker.Location = new Point(212, 240);
			this.ROGColorPicker.Name = "ROGColorPicker";
			this.ROGColorPicker.Size = new Size(121, 24);
			this.ROGColorPicker.TabIndex = 236;
			this.ROGColorPicker.TabStop = false;
			this.ROGColorPicker.Visible = false;
			this.myColorTempo.BackColor = Color.Transparent;
			this.myColorTempo.DrawMode = DrawMode.OwnerDrawFixed;
			this.myColorTempo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.myColorTempo.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.myColorTempo.ForeColor = Color.White;
			this.myColorTempo.FormattingEnabled = true;
			this.myColorTempo.Items.AddRange(new object[]
			{
				"Low",
				"Mid",
				"Hig"
			});
			this.myColorTempo.Location = new Point(212, 151);
			this.myColorTempo.Name = "myColorTempo";
			this.myColorTempo.Size = new Size(125, 23);
			this.myColorTempo.TabIndex = 234;
			this.myColorTempo.SelectedIndexChanged += this.myColorTempo_SelectedIndexChanged;
			this.myTempo.BackColor = Color.Transparent;
			this.myTempo.DrawMode = DrawMode.OwnerDrawFixed;
			this.myTempo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.myTempo.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.myTempo.ForeColor = Color.White;
			this.myTempo.FormattingEnabled = true;
			this.myTempo.Items.AddRange(new object[]
			{
				"Low",
				"Mid",
				"Hig"
			});
			this.myTempo.Location = new Point(212, 107);
			this.myTempo.Name = "myTempo";
			this.myTempo.Size = new Size(125, 23);
			this.myTempo.TabIndex = 233;
			this.myTempo.SelectedIndexChanged += this.myTempo_SelectedIndexChanged;
			this.myEffect.BackColor = Color.Transparent;
			this.myEffect.DrawMode = DrawMode.OwnerDrawFixed;
			this.myEffect.DropDownStyle = ComboBoxStyle.DropDownList;
			this.myEffect.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.myEffect.ForeColor = Color.White;
			this.myEffect.FormattingEnabled = true;
			this.myEffect.Items.AddRange(new object[]
			{
				"Always",
				"Breathing",
				"Customize",
				"Colorful",
				"OFF"
			});
			this.myEffect.Location = new Point(212, 62);
			this.myEffect.Name = "myEffect";
			this.myEffect.Size = new Size(125, 23);
			this.myEffect.TabIndex = 232;
			this.myEffect.SelectedIndexChanged += this.myEffect_SelectedIndexChanged_1;
			this.btnResetting.action = ImageButton.AcionColor.变色;
			this.btnResetting.BackColor = Color.Transparent;
			this.btnResetting.DialogResult = DialogResult.None;
			this.btnResetting.DownImage = (Image)resources.GetObject("btnResetting.DownImage");
			this.btnResetting.flag = 0;
			this.btnResetting.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnResetting.ForeColor = Color.White;
			this.btnResetting.HoverImage = (Image)resources.GetObject("btnResetting.HoverImage");
			this.btnResetting.id = 0;
			this.btnResetting.IsSmall = false;
			this.btnResetting.Location = new Point(359, 471);
			this.btnResetting.Name = "btnResetting";
			this.btnResetting.NormalImage = (Image)resources.GetObject("btnResetting.NormalImage");
			this.btnResetting.Size = new Size(89, 31);
			this.btnResetting.SizeMode = PictureBoxSizeMode.AutoSize;
			this.btnResetting.TabIndex = 218;
			this.btnResetting.TabStop = false;
			this.btnResetting.temptag = 0;
			this.btnResetting.Text = "ReSetting";
			this.btnResetting.ToolTipText = null;
			this.btnResetting.value = ImageButton.ButtonValue.Button_Apply;
			this.btnResetting.MouseUp += this.btnResetting_MouseUp;
			this.btnCancel.action = ImageButton.AcionColor.变色;
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.DialogResult = DialogResult.None;
			this.btnCancel.DownImage = (Image)resources.GetObject("btnCancel.DownImage");
			this.btnCancel.flag = 0;
			this.btnCancel.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = Color.White;
			this.btnCancel.HoverImage = (Image)resources.GetObject("btnCancel.HoverImage");
			this.btnCancel.id = 0;
			this.btnCancel.IsSmall = false;
			this.btnCancel.Location = new Point(551, 471);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalImage = (Image)resources.GetObject("btnCancel.NormalImage");
			this.btnCancel.Size = new Size(89, 31);
			this.btnCancel.SizeMode = PictureBoxSizeMode.AutoSize;
			this.btnCancel.TabIndex = 217;
			this.btnCancel.TabStop = false;
			this.btnCancel.temptag = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.ToolTipText = null;
			this.btnCancel.value = ImageButton.ButtonValue.Button_Exit;
			this.btnCancel.MouseUp += this.btnCancel_MouseUp;
			this.btnApply.action = ImageButton.AcionColor.变色;
			this.btnApply.BackColor = Color.Transparent;
			this.btnApply.DialogResult = DialogResult.None;
			this.btnApply.DownImage = (Image)resources.GetObject("btnApply.DownImage");
			this.btnApply.flag = 0;
			this.btnApply.Font = new Font("Xolonium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnApply.ForeColor = Color.White;
			this.btnApply.HoverImage = (Image)resources.GetObject("btnApply.HoverImage");
			this.btnApply.id = 0;
			this.btnApply.IsSmall = false;
			this.btnApply.Location = new Point(455, 471);
			this.btnApply.Name = "btnApply";
			this.btnApply.NormalImage = (Image)resources.GetObject("btnApply.NormalImage");
			this.btnApply.Size = new Size(89, 31);
			this.btnApply.SizeMode = PictureBoxSizeMode.AutoSize;
			this.btnApply.TabIndex = 216;
			this.btnApply.TabStop = false;
			this.btnApply.temptag = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.ToolTipText = null;
			this.btnApply.value = ImageButton.ButtonValue.Button_Apply;
			this.btnApply.MouseUp += this.btnApply_MouseUp;
			this.panelDefault.Location = new Point(445, 303);
			this.panelDefault.Name = "panelDefault";
			this.panelDefault.Size = new Size(205, 60);
			this.panelDefault.TabIndex = 269;
			this.myBrightnessBar.Location = new Point(210, 201);
			this.myBrightnessBar.Maximum = 5;
			this.myBrightnessBar.Minimum = 1;
			this.myBrightnessBar.Name = "myBrightnessBar";
			this.myBrightnessBar.Size = new Size(183, 45);
			this.myBrightnessBar.TabIndex = 271;
			this.myBrightnessBar.Value = 1;
			this.myColor.Color = Color.FromArgb(115, 24, 24, 24);
			this.myColor.Location = new Point(51, 294);
			this.myColor.Name = "myColor";
			this.myColor.Size = new Size(195, 195);
			this.myColor.TabIndex = 272;
			this.myColor.Text = "rogColor1";
			this.myColor.ColorChanged += this.ROGColor_ColorChanged;
			base.AutoScaleMode = AutoScaleMode.None;
			base.AutoValidate = AutoValidate.Disable;
			this.BackColor = Color.Black;
			this.BackgroundImage = LORVEZA.Properties.Resources.ROGLighting;
			this.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(662, 522);
			base.Controls.Add(this.myColor);
			base.Controls.Add(this.myBrightnessBar);
			base.Controls.Add(this.labTitle);
			base.Controls.Add(this.panelColor);
			base.Controls.Add(this.labB);
			base.Controls.Add(this.labG);
			base.Controls.Add(this.labR);
			base.Controls.Add(this.panelCurrentColor);
			base.Controls.Add(this.textHID);
			base.Controls.Add(this.labColor);
			base.Controls.Add(this.labDefaultColor);
			base.Controls.Add(this.labRecent);
			base.Controls.Add(this.rogColorPicBox16);
			base.Controls.Add(this.rogColorPicBox17);
			base.Controls.Add(this.rogColorPicBox18);
			base.Controls.Add(this.rogColorPicBox19);
			base.Controls.Add(this.rogColorPicBox20);
			base.Controls.Add(this.rogColorPicBox15);
			base.Controls.Add(this.rogColorPicBox14);
			base.Controls.Add(this.rogColorPicBox13);
			base.Controls.Add(this.rogColorPicBox12);
			base.Controls.Add(this.rogColorPicBox11);
			base.Controls.Add(this.ROGColorPicker);
			base.Controls.Add(this.myColorTempo);
			base.Controls.Add(this.myTempo);
			base.Controls.Add(this.myEffect);
			base.Controls.Add(this.labColorPicker);
			base.Controls.Add(this.labBrightness);
			base.Controls.Add(this.labspeed);
			base.Controls.Add(this.labTempo);
			base.Controls.Add(this.labLightngEffect);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.picColor);
			base.Controls.Add(this.btnResetting);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnApply);
			base.Controls.Add(this.panelDefault);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "ROGLightingBundle";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ROGLighting";
			base.FormClosing += this.ROGLighting_FormClosing;
			base.MouseDown += this.ROGLighting_MouseDown;
			((ISupportInitialize)this.picColor).EndInit();
			this.panelCurrentColor.ResumeLayout(false);
			((ISupportInitialize)this.color5).EndInit();
			((ISupportInitialize)this.color1).EndInit();
			((ISupportInitialize)this.color2).EndInit();
			((ISupportInitialize)this.color3).EndInit();
			((ISupportInitialize)this.color4).EndInit();
			((ISupportInitialize)this.color6).EndInit();
			((ISupportInitialize)this.color7).EndInit();
			((ISupportInitialize)this.rogColorPicBox16).EndInit();
			((ISupportInitialize)this.rogColorPicBox17).EndInit();
			((ISupportInitialize)this.rogColorPicBox18).EndInit();
			((ISupportInitialize)this.rogColorPicBox19).EndInit();
			((ISupportInitialize)this.rogColorPicBox20).EndInit();
			((ISupportInitialize)this.rogColorPicBox15).EndInit();
			((ISupportInitialize)this.rogColorPicBox14).EndInit();
			((ISupportInitialize)this.rogColorPicBox13).EndInit();
			((ISupportInitialize)this.rogColorPicBox12).EndInit();
			((ISupportInitialize)this.rogColorPicBox11).EndInit();
			((ISupportInitialize)this.ROGColorPicker).EndInit();
			((ISupportInitialize)this.btnResetting).EndInit();
			((ISupportInitialize)this.btnCancel).EndInit();
			((ISupportInitialize)this.btnApply).EndInit();
			this.myBrightnessBar.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

/*
 * Edits the mouse macros stored on a HID device: listMacroName lists macros by ID and title, and
 * listMacroData shows the events of the selected one. Recording goes through a keyboard hook
 * (KeyboardHookProc) and through mouse and wheel events on btnMouseClick; each adds a ListBoxItem
 * whose delay comes from CalcDelay. Saving, new, copy and import flatten the items into
 * ListBoxItemPackList with MacroItemToBuff, and PackPower sends a header. DownMacro, run from the
 * device's Mousedown_event, then sends that list in chunks of up to 59 bytes, tracked by offset.
 * ShowMacroList rebuilds the event rows from bytes read back into MacroNameList.myMouseMacroData.
 */
using System;
using CCWin;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Common;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using LORVEZA.小界面;
using System.Threading;
using System.Text.RegularExpressions;
using MG400BLL;
namespace LORVEZA.Mouse
{
	public class G91MacroEdit : SkinMain
	{
		/// <summary>
		/// Blocks btnNew from starting a second create while one is running. btnNew_MouseUp clears
		/// it, and DownMacro sets it back when a transfer ends, fails or is refused.
		/// </summary>
		public bool IsCreate = true;

		/// <summary>
		/// Collects every header buffer that PackPower sends.
		/// </summary>
		private ArrayList MacroCmdSave = new ArrayList();

		/// <summary>
		/// Flat list of entries for the macro being sent or exported. MacroItemToBuff fills it with
		/// event bytes, and PackPower puts a 0 and the encoded name in front. DownMacro reads it by
		/// offset. After an import it holds the file's fields as strings.
		/// </summary>
		public ArrayList ListBoxItemPackList = new ArrayList();

		/// <summary>
		/// Virtual-key codes currently held during recording. EnabledASCode adds a code on its
		/// first key-down and KeyBoardUp removes it, so repeated key-downs of a held key are
		/// recorded once.
		/// </summary>
		private List<int> AscDoublieEnabeld = new System.Collections.Generic.List<int>();

		public LORVEZA.小界面.G91Message MyMsgShow;

		/// <summary>
		/// Time of the last recorded event; CalcDelay measures from it and then resets it.
		/// </summary>
		private DateTime TempCurrentDelay;

		/// <summary>
		/// Title sent with the next PackPower call. It is set from the selected row, from the
		/// generated "脚本_" name or from the imported name.
		/// </summary>
		public string MacroName = "";

		/// <summary>
		/// When true, DownMacro shows the success message after the last chunk. btnSave sets it;
		/// the silent paths clear it.
		/// </summary>
		public bool IsShow;

		/// <summary>
		/// Holds the result of InHook while recording; MouseHook and MouseWheel record only while
		/// it is true.
		/// </summary>
		public bool isInsertMacroHook = false;

		/// <summary>
		/// False appends recorded events to the end; true inserts them after InsertIndex.
		/// </summary>
		public bool InsertMacro = false;

		/// <summary>
		/// True only while the pointer is over btnMouseClick, so wheel turns elsewhere are not
		/// recorded.
		/// </summary>
		public bool isWheel = false;

		public MyXML MyXml = new MyXML();

		/// <summary>
		/// ID of the macro being shown or sent. It goes out as a single byte in requests and
		/// headers.
		/// </summary>
		public int MacroID;

		/// <summary>
		/// Number of pack-list entries DownMacro has already sent in the current transfer; 0 marks
		/// the first chunk.
		/// </summary>
		public int offset = 0;

		/// <summary>
		/// Address DownMacro expects the next chunk to go to: the device's DataAccessMouse for the
		/// first chunk, and LastAccessMouse after that.
		/// </summary>
		public int rec_addr;

		/// <summary>
		/// Events recorded since the last start, insert or row click. A value of 1 after increment
		/// makes an event start the delay clock instead of timing the previous row.
		/// </summary>
		public int ItemNumber = 0;

		/// <summary>
		/// Limit on events per macro. It is checked against ItemNumber for mouse and wheel input,
		/// and against the row count for keys.
		/// </summary>
		public int MacroCountSum = 100;

		/// <summary>
		/// Row after which the next inserted event goes. It moves forward with each insert, so
		/// several inserted events keep their recorded order.
		/// </summary>
		public int InsertIndex;

		/// <summary>
		/// Command byte for the PackPower header: 1 on the create paths, 2 when resending an
		/// existing macro.
		/// </summary>
		public int CmdType;

		public LORVEZA.小界面.G91Message MyShowMessage;

		public AdvencedSetting myADSetting;

		public LEDentity myLEDentity;

		/// <summary>
		/// Button-mapping entities. Their USBID is rewritten on delete and sent by
		/// SendOutBuffDefaul; this is the list passed to the constructor, not a copy.
		/// </summary>
		public List<NewMouseEntity> MyMouseEntitList = new System.Collections.Generic.List<NewMouseEntity>();

		/// <summary>
		/// Running number given to rows while ShowMacroList parses the cache.
		/// </summary>
		private int readItemNumber = 0;

		private System.ComponentModel.IContainer components = null;

		private ImageButton btnStart;

		private ImageButton btnInsert;

		private ImageButton btnStop;

		private ImageButton btnClear;

		private ImageButton btnCloseEx;

		private ImageButton btnSave;

		private ImageButton btnOut;

		private ImageButton btnImput;

		private ImageButton btnNew;

		private ImageButton btnCopy;

		private ImageButton btnDel;

		private Common.PictureBoxEx btnClose;

		private Common.ListBoxExxMacro listMacroName;

		private Common.ListBoxEx listMacroData;

		private Common.QQCheckBox MyCheckDelay;

		private Label labSpeed;

		private ElreNor.MyComboBox myComboBoxtime;

		private ImageButton btnMoveUp;

		private ImageButton btnMoveDown;

		private Label Cmdbyte;

		private DSkin.Controls.DSkinScrollBar dSkinScrollBar;

		private DSkin.Controls.DSkinScrollBar dSkinScrollBarMacroName;

		private ImageButton btnMouseClick;

		/// <summary>
		/// Subscribes to the shared device events before the settings are stored, and fixes the
		/// per-macro event limit at 100.
		/// </summary>
		public G91MacroEdit(List<NewMouseEntity> _mouseEntitysList1, AdvencedSetting _myADSetting, LEDentity _myLEDentity)
		{
			this.InitializeComponent();
			this.InitEvent();
			this.myLEDentity = _myLEDentity;
			this.myADSetting = _myADSetting;
			this.MyMouseEntitList = _mouseEntitysList1;
			this.MacroCountSum = 100;
		}

		/// <summary>
		/// Adds handlers to the HID object, which outlives this form. MouseEdit_FormClosing removes
		/// the same three, so the two lists must change together.
		/// </summary>
		public void InitEvent()
		{
			this.btnMouseClick.MouseWheel += new MouseEventHandler(this.MouseWheel);
			DeviceInfo._findHidBll._myHid.Mousedown_event += new HIDCommonClass.MouseMacroDown(this.DownMacro);
			DeviceInfo._findHidBll._myHid.MouseReadMacro_event += new HIDCommonClass.MouseMacroNameRead(this.ShowMacroList);
		}

		/// <summary>
		/// LoadMacro must run before AddComboxItem, because AddComboxItem selects the first macro
		/// row only if rows already exist.
		/// </summary>
		private void MouseEdit_Load(object sender, EventArgs e)
		{
			this.LoadMacro();
			this.AddComboxItem();
			this.InitLanguage();
		}

		/// <summary>
		/// Fills captions and fonts from the current language table. Each index must match that
		/// table's entry for the control.
		/// </summary>
		public void InitLanguage()
		{
			this.MyCheckDelay.Text = MyXML.liCurrentLan[66];
			this.labSpeed.Text = MyXML.liCurrentLan[68];
			this.btnStart.Text = MyXML.liCurrentLan[29];
			this.btnInsert.Text = MyXML.liCurrentLan[69];
			this.btnStop.Text = MyXML.liCurrentLan[30];
			this.btnMoveUp.Text = MyXML.liCurrentLan[70];
			this.btnMoveDown.Text = MyXML.liCurrentLan[71];
			this.btnClear.Text = MyXML.liCurrentLan[33];
			this.btnImput.Text = MyXML.liCurrentLan[55];
			this.btnOut.Text = MyXML.liCurrentLan[54];
			this.btnSave.Text = MyXML.liCurrentLan[39];
			this.btnCloseEx.Text = MyXML.liCurrentLan[35];
			this.MyCheckDelay.Font = new System.Drawing.Font(MyXML.fontname, (MyXML.fontsize + 1f), System.Drawing.FontStyle.Bold);
			this.labSpeed.Font = new System.Drawing.Font(MyXML.fontname, (MyXML.fontsize + 1f), System.Drawing.FontStyle.Bold);
			this.btnStart.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnInsert.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnStop.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnMoveUp.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnMoveDown.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnClear.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnImput.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnOut.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnSave.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
			this.btnCloseEx.Font = new System.Drawing.Font(MyXML.fontname, MyXML.fontsize);
		}

		/// <summary>
		/// Sends a one-command request on the first-report path.
		/// </summary>
		public void FindMacroSize()
		{
			byte[] buff = new byte[65];
			buff[0] = 0;
			buff[1] = 5;
			DeviceInfo._findHidBll._myHid.SendToDevice64(buff, false, 1);
		}

		/// <summary>
		/// Fills the name list from the cached MacroNameList.myMouseMacroName, then selects the
		/// first macro and requests its data. With no macros, the editing buttons are disabled. Any
		/// exception is swallowed, leaving whatever rows were already added.
		/// </summary>
		public void LoadMacro()
		{
			try
			{
				foreach (MacroNameStruct nameRecord in MacroNameList.myMouseMacroName)
				{
					Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
					listBoxItem.MacroID = nameRecord.MacroID;
					listBoxItem.Title = nameRecord.Name;
					this.MacroName = nameRecord.Name;
					this.listMacroName.Items.Add(listBoxItem);
				}
				if (MacroNameList.myMouseMacroName.Count > 0)
				{
					Common.ListBoxItem firstItem = this.listMacroName.Items[0] as Common.ListBoxItem;
					this.MacroID = Convert.ToInt16(firstItem.MacroID);
					this.MacroName = firstItem.Title;
					this.GetMacroInfo();
					this.MacroNameListEnabledButton(true);
				}
				else
				{
					this.MacroNameListEnabledButton(false);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Enables or disables the editing buttons together. btnSave and btnNew are not touched
		/// here.
		/// </summary>
		public void MacroNameListEnabledButton(bool IsShow)
		{
			this.btnStart.Enabled = IsShow;
			this.btnInsert.Enabled = IsShow;
			this.btnStop.Enabled = IsShow;
			this.btnMoveUp.Enabled = IsShow;
			this.btnMoveDown.Enabled = IsShow;
			this.btnClear.Enabled = IsShow;
			this.btnImput.Enabled = IsShow;
			this.btnOut.Enabled = IsShow;
			this.btnCopy.Enabled = IsShow;
			this.btnDel.Enabled = IsShow;
			this.listMacroData.canDoubleClick = IsShow;
		}

		/// <summary>
		/// A left press on the form body is passed to the system through ReleaseCapture and
		/// SendMessage. If that throws, the form closes.
		/// </summary>
		private void MouseEdit_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					CommonClass.ReleaseCapture();
					CommonClass.SendMessage(base.Handle, 274, 61457, 0);
				}
			}
			catch (Exception)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Requests the clicked macro's data. When events are shown, it requests only if the ID
		/// differs from MacroID, so clicking the current macro keeps its unsaved rows. When the
		/// event list is empty, it always requests.
		/// </summary>
		private void listMacroName_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.listMacroData.Items.Count > 0)
			{
				Common.ListBoxItem listBoxItem = this.listMacroName.SelectedItem as Common.ListBoxItem;
				if (listBoxItem == null)
				{
					return;
				}
				if (this.MacroID != listBoxItem.MacroID)
				{
					this.listMacroData.Items.Clear();
					byte[] buff = new byte[65];
					buff[1] = 7;
					buff[2] = 1;
					buff[3] = (byte)listBoxItem.MacroID;
					this.MacroName = listBoxItem.Title;
					this.MacroID = listBoxItem.MacroID;
					// Clearing the shared cache here keeps ShowMacroList from showing bytes left
					// over from the previous macro.
					MacroNameList.myMouseMacroData.Clear();
					DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
				}
			}
			else
			{
				Common.ListBoxItem listBoxItem = this.listMacroName.SelectedItem as Common.ListBoxItem;
				if (listBoxItem == null)
				{
					return;
				}
				this.listMacroData.Items.Clear();
				byte[] buff = new byte[65];
				buff[1] = 7;
				buff[2] = 1;
				buff[3] = (byte)listBoxItem.MacroID;
				this.MacroName = listBoxItem.Title;
				this.MacroID = listBoxItem.MacroID;
				MacroNameList.myMouseMacroData.Clear();
				DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
			}
		}

		/// <summary>
		/// Saves only when a macro and at least one event exist. CmdType 2 makes PackPower send a
		/// save header, and IsShow true makes DownMacro show the success message. btnSave stays
		/// disabled until DownMacro re-enables it.
		/// </summary>
		private void btnSave_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.listMacroName.Items.Count > 0 && this.listMacroData.Items.Count > 0)
			{
				this.btnSave.Enabled = false;
				this.IsShow = true;
				this.CmdType = 2;
				// StopMacroHook fills in any zero delay before MacroItemToBuff packs the rows.
				this.StopMacroHook();
				this.Stop();
				this.MacroItemToBuff();
				this.PackPower();
			}
		}

		/// <summary>
		/// Deletes the selected macro after confirmation; ID 0 cannot be deleted here. Buttons
		/// mapped to the macro are reset before the delete request. Then the row and its
		/// MacroNameList entry are removed, and the selection moves to the same index, or to the
		/// last row if that index is gone.
		/// </summary>
		private void btnDel_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.MacroID == 0)
			{
				return;
			}
			if (this.listMacroName.Items.Count > 0 || this.listMacroName.SelectedItem != null)
			{
				LORVEZA.小界面.G91Message message = new LORVEZA.小界面.G91Message("刪除此宏命令？", 2);
				if (message.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					int selectedIndex = this.listMacroName.SelectedIndex;
					Common.ListBoxItem listBoxItem = this.listMacroName.SelectedItem as Common.ListBoxItem;
					if (listBoxItem == null)
					{
						return;
					}
					this.DefaulBottonFonution(listBoxItem.MacroID);
					if (this.DelMacro(listBoxItem.MacroID))
					{
						this.listMacroData.Items.Clear();
						this.listMacroName.Items.Remove(listBoxItem);
						MacroNameList.myMouseMacroName.Remove(MacroNameList.myMouseMacroName.Find((MacroNameStruct var) => var.MacroID == listBoxItem.MacroID));
						// Example: with rows 0 to 2 and row 2 deleted, 2 rows remain; 2 <= 2, so
						// row 1 is selected.
						if (this.listMacroName.Items.Count <= selectedIndex)
						{
							this.listMacroName.SelectedIndex = this.listMacroName.Items.Count - 1;
						}
						else
						{
							this.listMacroName.SelectedIndex = selectedIndex;
						}
						if (this.listMacroName.Items.Count > 0)
						{
							this.MacroID = (this.listMacroName.SelectedItem as Common.ListBoxItem).MacroID;
						}
						if (this.listMacroName.Items.Count <= 0)
						{
							this.MacroNameListEnabledButton(false);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends the delete command with the ID cast to a byte and removes the macro from the
		/// current XML config. It returns the result of the send only.
		/// </summary>
		private bool DelMacro(int ID)
		{
			byte[] buff = new byte[65];
			buff[1] = 3;
			buff[2] = (byte)ID;
			this.MyXml.DelMacro(DeviceInfo.m_sCurConfigFile, ID);
			return DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
		}

		/// <summary>
		/// Each entity whose USBID is 255 and whose USBHookID equals the deleted MacroID gets the
		/// fixed USBID for its USBText. Other entities, and entities with any other USBText, keep
		/// their mapping. The new mapping is then sent and saved.
		/// </summary>
		public void DefaulBottonFonution(int MacroID)
		{
			foreach (NewMouseEntity entity in this.MyMouseEntitList)
			{
				switch (entity.USBText)
				{
				case "Left":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 208;
					}
					break;
				case "Right":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 209;
					}
					break;
				case "Mid":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 210;
					}
					break;
				case "K5":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 212;
					}
					break;
				case "K4":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 211;
					}
					break;
				case "DPI-":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 219;
					}
					break;
				case "DPI+":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 218;
					}
					break;
				case "Up":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 213;
					}
					break;
				case "Down":
					if (this.DefaultID(entity.USBID, entity.USBHookID, MacroID))
					{
						entity.USBID = 214;
					}
					break;
				}
			}
			System.Threading.Thread.Sleep(80);
			this.SendOutBuffDefaul();
		}

		/// <summary>
		/// Builds one 65-byte settings report: DPI levels, current level and report rate, LED
		/// values, then four bytes per entity from byte 16 (USBID, byte1, byte2, byte3). Only 12
		/// entities fit: the twelfth ends at byte 63, and a thirteenth would need bytes 64 to 67.
		/// The same data is then written to the config file.
		/// </summary>
		public void SendOutBuffDefaul()
		{
			byte[] buff = new byte[65];
			buff[1] = 21;
			buff[2] = 2;
			buff[3] = 165;
			buff[4] = (byte)this.myADSetting.DPIOne;
			buff[5] = (byte)this.myADSetting.DPITwo;
			buff[6] = (byte)this.myADSetting.DPIThree;
			buff[7] = (byte)this.myADSetting.DPIFour;
			buff[8] = (byte)this.myADSetting.CurrentDPILv;
			buff[9] = (byte)this.myADSetting.ReportRate;
			buff[10] = 165;
			buff[11] = (byte)this.myADSetting.LightLEDZA;
			buff[12] = (byte)this.myADSetting.LightLEDZB;
			buff[13] = (byte)this.myADSetting.LightLogo;
			buff[14] = 165;
			buff[15] = 36;
			int buttonMap = 16;
			foreach (NewMouseEntity entity in this.MyMouseEntitList)
			{
				buff[buttonMap] = entity.USBID;
				buff[buttonMap + 1] = entity.byte1;
				buff[buttonMap + 2] = entity.byte2;
				buff[buttonMap + 3] = entity.byte3;
				buttonMap += 4;
			}
			DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
			this.MyXml.ModifyConfig(DeviceInfo.m_sCurConfigFile, this.MyMouseEntitList, this.myADSetting, this.myLEDentity);
		}

		/// <summary>
		/// True only for UsingID 255 together with UsingDataOne equal to MacroID.
		/// DefaulBottonFonution treats such an entity as bound to the macro being deleted.
		/// </summary>
		public bool DefaultID(int UsingID, int UsingDataOne, int MacroID)
		{
			bool result = false;
			if (UsingID == 255 && UsingDataOne == MacroID)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Removes the selected event, and ItemNumber ends equal to the remaining count. If the
		/// removed row was neither first nor last, the previous row is selected; otherwise the last
		/// row is. Example with 5 rows: removing index 2 leaves 4 and selects 1; removing index 4
		/// selects 3; removing index 0 selects 3. Rows are renumbered afterwards.
		/// </summary>
		private void btnClear_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.listMacroData.Items.Count > 0)
			{
				this.ItemNumber = this.listMacroData.Items.Count;
				if (this.ItemNumber >= 0)
				{
					if (this.ItemNumber > 0)
					{
						this.ItemNumber--;
					}
					int selectedIndex = this.listMacroData.SelectedIndex;
					this.listMacroData.Items.Remove(this.listMacroData.SelectedItem);
					if (selectedIndex > 0 && selectedIndex < this.listMacroData.Items.Count)
					{
						this.listMacroData.SelectedIndex = selectedIndex - 1;
						// The scroll thumb grows by one per removal up to a cap (184 here, 160 in
						// the other branch), and is set to the cap when ItemNumber is 0.
						if (this.ItemNumber <= 124)
						{
							if (this.dSkinScrollBar.ScrollBarLenght < 184)
							{
								this.dSkinScrollBar.ScrollBarLenght++;
							}
						}
						if (this.ItemNumber == 0)
						{
							this.dSkinScrollBar.ScrollBarLenght = 184;
						}
					}
					else
					{
						this.listMacroData.SelectedIndex = this.listMacroData.Items.Count - 1;
						if (this.ItemNumber <= 124)
						{
							if (this.dSkinScrollBar.ScrollBarLenght < 160)
							{
								this.dSkinScrollBar.ScrollBarLenght++;
							}
						}
						if (this.ItemNumber == 0)
						{
							this.dSkinScrollBar.ScrollBarLenght = 160;
						}
						this.dSkinScrollBar.Value = this.listMacroData.SelectedIndex;
					}
					// Maximum follows the row count, with 300 used for an empty list.
					if (this.listMacroData.Items.Count > 0)
					{
						this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
					}
					else
					{
						this.dSkinScrollBar.Maximum = 300;
					}
					if (this.listMacroData.SelectedIndex > 0)
					{
						this.dSkinScrollBar.Value = this.listMacroData.SelectedIndex;
					}
					else
					{
						this.dSkinScrollBar.Value = 0;
					}
					this.MacroNoPaixun();
					this.listMacroData.Invalidate();
				}
			}
		}

		/// <summary>
		/// Swaps the selected event with the one below and moves each Num by one, so numbering
		/// stays in order without a full renumber. Example: rows at indexes 3 and 4 swap; the item
		/// now at index 3 goes from "5" to "4", and the moved one goes from "4" to "5".
		/// </summary>
		private void btnMoveDown_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.listMacroData.SelectedIndex + 1 < this.listMacroData.Items.Count)
			{
				int selectedIndex = this.listMacroData.SelectedIndex;
				int nextIndex = this.listMacroData.SelectedIndex + 1;
				Common.ListBoxItem nextItem = this.listMacroData.Items[nextIndex] as Common.ListBoxItem;
				this.listMacroData.Items[nextIndex] = this.listMacroData.Items[selectedIndex];
				this.listMacroData.Items[selectedIndex] = nextItem;
				this.listMacroData.SelectedItem = this.listMacroData.Items[nextIndex];
				(this.listMacroData.Items[selectedIndex] as Common.ListBoxItem).Num = (Convert.ToInt16((this.listMacroData.Items[selectedIndex] as Common.ListBoxItem).Num) - 1).ToString();
				(this.listMacroData.Items[nextIndex] as Common.ListBoxItem).Num = (Convert.ToInt16((this.listMacroData.Items[nextIndex] as Common.ListBoxItem).Num) + 1).ToString();
				this.dSkinScrollBar.Value = this.listMacroData.SelectedIndex;
				this.listMacroData.Invalidate();
			}
		}

		/// <summary>
		/// Mirror of move-down: swaps with the row above and moves each Num by one in the other
		/// direction.
		/// </summary>
		private void btnMoveUp_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.listMacroData.SelectedIndex > 0)
			{
				int previousIndex = this.listMacroData.SelectedIndex - 1;
				int selectedIndex = this.listMacroData.SelectedIndex;
				Common.ListBoxItem previousItem = this.listMacroData.Items[previousIndex] as Common.ListBoxItem;
				this.listMacroData.Items[previousIndex] = this.listMacroData.Items[selectedIndex];
				this.listMacroData.Items[selectedIndex] = previousItem;
				(this.listMacroData.Items[previousIndex] as Common.ListBoxItem).Num = (Convert.ToInt16((this.listMacroData.Items[previousIndex] as Common.ListBoxItem).Num) - 1).ToString();
				(this.listMacroData.Items[selectedIndex] as Common.ListBoxItem).Num = (Convert.ToInt16((this.listMacroData.Items[selectedIndex] as Common.ListBoxItem).Num) + 1).ToString();
				this.listMacroData.SelectedItem = this.listMacroData.Items[previousIndex];
				this.dSkinScrollBar.Value = this.listMacroData.SelectedIndex;
				this.listMacroData.Invalidate();
			}
		}

		private void btnMouseClick_MouseLeave(object sender, System.EventArgs e)
		{
			this.isWheel = false;
		}

		/// <summary>
		/// Focusing btnMouseClick lets it receive MouseWheel, and isWheel lets MouseWheel record.
		/// </summary>
		private void btnMouseClick_MouseEnter(object sender, System.EventArgs e)
		{
			this.btnMouseClick.Focus();
			this.isWheel = true;
		}

		/// <summary>
		/// A release over btnMouseClick records event type 5 and a press records type 4 (see
		/// MouseHook). Both stop once ItemNumber reaches MacroCountSum.
		/// </summary>
		private void btnMouseClick_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.ItemNumber < this.MacroCountSum)
			{
				this.MouseHook(e, 5);
			}
		}

		private void btnMouseClick_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.ItemNumber < this.MacroCountSum)
			{
				this.MouseHook(e, 4);
			}
		}

		/// <summary>
		/// Ends recording and unlocks the delay combo and event list that start and insert locked.
		/// </summary>
		private void btnStop_MouseUp(object sender, MouseEventArgs e)
		{
			this.myComboBoxtime.Enabled = true;
			this.listMacroData.Enabled = true;
			this.StopMacroHook();
			this.Stop();
		}

		/// <summary>
		/// Scrolls the event list so that the row at Value is on top. The debug line traces the
		/// value, maximum and thumb length.
		/// </summary>
		private void dSkinScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine(string.Concat(new object[]
			{
				this.dSkinScrollBar.Value,
				"  ",
				this.dSkinScrollBar.Maximum,
				"    ",
				this.dSkinScrollBar.ScrollBarLenght
			}));
			this.listMacroData.TopIndex = this.dSkinScrollBar.Value;
			this.listMacroData.Update();
		}

		/// <summary>
		/// Stops recording before closing; MouseEdit_FormClosing repeats the same steps.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.StopMacroHook();
			this.Stop();
			base.Close();
		}

		private void btnCloseEx_MouseUp(object sender, MouseEventArgs e)
		{
			this.StopMacroHook();
			this.Stop();
			base.Close();
		}

		/// <summary>
		/// Undoes InitEvent. A new delegate for the same target and method compares equal to the
		/// one added, so -= removes it. Without this, the shared HID object would keep calling this
		/// closed form.
		/// </summary>
		private void MouseEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.StopMacroHook();
			this.Stop();
			this.btnMouseClick.MouseWheel -= new MouseEventHandler(this.MouseWheel);
			DeviceInfo._findHidBll._myHid.Mousedown_event -= new HIDCommonClass.MouseMacroDown(this.DownMacro);
			DeviceInfo._findHidBll._myHid.MouseReadMacro_event -= new HIDCommonClass.MouseMacroNameRead(this.ShowMacroList);
		}

		/// <summary>
		/// Adds 100 delay choices, from 10ms to 1000ms in steps of 10. CalcDelay parses the chosen
		/// text by dropping its last two characters.
		/// </summary>
		public void AddComboxItem()
		{
			object[] delays = new object[100];
			for (int i = 1; i <= 100; i++)
			{
				delays[i - 1] = i * 10 + "ms";
			}
			this.myComboBoxtime.Items.AddRange(delays);
			this.myComboBoxtime.SelectedIndex = 0;
			if (this.listMacroName.Items.Count > 0)
			{
				this.listMacroName.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Creates an empty macro when fewer than 30 exist; IsCreate blocks a second create until
		/// DownMacro finishes. The order matters: CreateMacro empties the event and pack lists,
		/// NewMacroNo picks the ID and adds the row, and MacroCreate sends the header with the new
		/// name.
		/// </summary>
		private void btnNew_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.IsMacroCountMax())
			{
				if (this.IsCreate)
				{
					this.IsCreate = false;
					this.IsShow = this.btnNew.Enabled;
					this.CreateMacro();
					this.StopMacroHook();
					this.NewMacroNo();
					this.MacroCreate();
					this.dSkinScrollBarMacroName.Value = this.listMacroName.SelectedIndex;
					this.MacroNameListEnabledButton(true);
					this.btnNew.Enabled = false;
				}
			}
			else
			{
				LORVEZA.小界面.G91Message message = new LORVEZA.小界面.G91Message("宏命令已满！", 1);
				message.ShowDialog();
			}
		}

		/// <summary>
		/// Sets the create command and clears both the pack list and the shown events, so the new
		/// macro is sent with no events.
		/// </summary>
		public void CreateMacro()
		{
			this.CmdType = 1;
			this.IsShow = false;
			this.btnStart.Enabled = this.IsShow;
			this.ListBoxItemPackList.Clear();
			this.listMacroData.Items.Clear();
		}

		/// <summary>
		/// Locks the editing buttons while recording. Stop reverses this and also unlocks btnSave
		/// and the name list.
		/// </summary>
		public void Start()
		{
			this.btnStart.Enabled = false;
			this.btnInsert.Enabled = false;
			this.btnMoveUp.Enabled = false;
			this.btnMoveDown.Enabled = false;
			this.btnClear.Enabled = false;
			this.btnNew.Enabled = false;
			this.btnCopy.Enabled = false;
			this.btnDel.Enabled = false;
		}

		public void Stop()
		{
			this.btnStart.Enabled = true;
			this.btnInsert.Enabled = true;
			this.btnMoveUp.Enabled = true;
			this.btnMoveDown.Enabled = true;
			this.btnClear.Enabled = true;
			this.btnNew.Enabled = true;
			this.btnCopy.Enabled = true;
			this.btnDel.Enabled = true;
			this.btnSave.Enabled = true;
			this.listMacroName.Enabled = true;
		}

		/// <summary>
		/// Copies the shown events into a new macro. CopyMacroNo moves MacroID and MacroName to the
		/// new slot. MacroItemToBuff then packs the rows still in listMacroData, so the copy holds
		/// the source's events under the new ID. The 500 ms pause comes before the create header.
		/// </summary>
		private void btnCopy_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.IsMacroCountMax())
			{
				this.IsShow = false;
				this.btnCopy.Enabled = this.IsShow;
				this.StopMacroHook();
				this.CopyMacroNo();
				this.MacroItemToBuff();
				System.Threading.Thread.Sleep(500);
				this.MacroCreate();
				this.dSkinScrollBarMacroName.Value = this.listMacroName.SelectedIndex;
			}
			else
			{
				LORVEZA.小界面.G91Message message = new LORVEZA.小界面.G91Message("宏命令已满！", 1);
				message.ShowDialog();
			}
		}

		/// <summary>
		/// True while fewer than 30 macros exist, meaning there is room for one more; callers show
		/// the full message on false.
		/// </summary>
		public bool IsMacroCountMax()
		{
			return this.listMacroName.Items.Count < 30;
		}

		/// <summary>
		/// Ends recording. Any row still at Time 0, such as the first or last one recorded, gets a
		/// delay from CalcDelay, which never returns 0. The buttons follow !UnHook(). Callers that
		/// also call Stop re-enable most of them afterwards.
		/// </summary>
		public void StopMacroHook()
		{
			if (this.listMacroData.Items.Count > 0)
			{
				foreach (Common.ListBoxItem listBoxItem in this.listMacroData.Items)
				{
					if (listBoxItem.Time == 0)
					{
						listBoxItem.Time = this.CalcDelay();
					}
				}
				this.listMacroData.Invalidate();
			}
			this.listMacroData.canDoubleClick = true;
			this.isInsertMacroHook = !DeviceInfo._findHidBll.UnHook();
			this.btnInsert.Enabled = this.isInsertMacroHook;
			this.btnMoveUp.Enabled = this.isInsertMacroHook;
			this.btnMoveDown.Enabled = this.isInsertMacroHook;
			this.btnClear.Enabled = this.isInsertMacroHook;
			this.btnNew.Enabled = this.isInsertMacroHook;
			this.btnCopy.Enabled = this.isInsertMacroHook;
			this.btnDel.Enabled = this.isInsertMacroHook;
			this.btnImput.Enabled = this.isInsertMacroHook;
			this.btnOut.Enabled = this.isInsertMacroHook;
		}

		/// <summary>
		/// Picks the next macro ID. IDs are sorted and walked from the smallest while id &lt;=
		/// count, checking ids[id-1] == id. Example {1,2,4}: 1 and 2 match, 3 finds 4, so MacroID
		/// becomes 3 and the row is inserted at index 2. Example {1,2,3}: the walk ends at 3, and 4
		/// is appended. If the smallest ID is 0, ids[-1] throws, and the catch restarts from 0. If
		/// the smallest ID exceeds the count, the walk is skipped and the current MacroID is the
		/// base.
		/// </summary>
		private void NewMacroNo()
		{
			bool isContiguous = true;
			try
			{
				if (this.listMacroName.Items.Count > 0)
				{
					ArrayList ids = new ArrayList();
					foreach (Common.ListBoxItem listBoxItem in this.listMacroName.Items)
					{
						ids.Add(listBoxItem.MacroID);
					}
					ids.Sort();
					int id = Convert.ToInt32(ids[0]);
					while (id <= ids.Count)
					{
						if (id == Convert.ToInt32(ids[id - 1]))
						{
							this.MacroID = id;
						}
						else
						{
							isContiguous = false;
							break;
						}
						id++;
					}
				}
				else
				{
					this.MacroID = 0;
				}
			}
			catch (Exception)
			{
				this.MacroID = 0;
			}
			if (isContiguous)
			{
				this.MacroID++;
				this.DgMacroID();
				this.CreateMacroNo();
			}
			else
			{
				this.MacroID++;
				this.DgMacroID();
				this.InsertMacroNo();
			}
		}

		/// <summary>
		/// Uses the same free-ID search as NewMacroNo, but leaves ID 0 out of the scan. With no
		/// other ID left, it falls back to ID 1 as NewMacroNo does.
		/// </summary>
		private void CopyMacroNo()
		{
			bool isContiguous = true;
			if (this.listMacroName.Items.Count > 0)
			{
				try
				{
					ArrayList ids = new ArrayList();
					foreach (Common.ListBoxItem listBoxItem in this.listMacroName.Items)
					{
						if (listBoxItem.MacroID != 0)
						{
							ids.Add(listBoxItem.MacroID);
						}
					}
					ids.Sort();
					int id = Convert.ToInt32(ids[0]);
					while (id <= ids.Count)
					{
						if (id == Convert.ToInt32(ids[id - 1]))
						{
							this.MacroID = id;
						}
						else
						{
							isContiguous = false;
							break;
						}
						id++;
					}
				}
				catch (Exception)
				{
					this.MacroID = 0;
				}
			}
			else
			{
				this.MacroID = 0;
			}
			if (isContiguous)
			{
				this.MacroID++;
				this.DgMacroID();
				this.CreateMacroNo();
			}
			else
			{
				this.MacroID++;
				this.DgMacroID();
				this.InsertMacroNo();
			}
		}

		private void MacroCreate()
		{
			// New, copy and import all send the create command.
			this.CmdType = 1;
			this.PackPower();
		}

		/// <summary>
		/// Raises MacroID by recursion until no row uses it. Example: MacroID 3 with rows 3 and 4
		/// taken ends at 5.
		/// </summary>
		public void DgMacroID()
		{
			bool isTaken = false;
			foreach (Common.ListBoxItem listBoxItem in this.listMacroName.Items)
			{
				if (listBoxItem.MacroID == this.MacroID)
				{
					isTaken = true;
					break;
				}
			}
			if (isTaken)
			{
				this.MacroID++;
				this.DgMacroID();
			}
		}

		/// <summary>
		/// Appends a row titled "脚本_" plus the ID, selects it, and leaves that title in MacroName
		/// for the header.
		/// </summary>
		private void CreateMacroNo()
		{
			this.MacroName = "脚本_" + this.MacroID;
			Common.ListBoxItem item = new Common.ListBoxItem
			{
				Title = this.MacroName,
				MacroID = this.MacroID,
				Num = this.MacroID.ToString()
			};
			this.listMacroName.Items.Add(item);
			this.listMacroName.SelectedItem = item;
			this.listMacroName.Invalidate();
		}

		/// <summary>
		/// Inserts the row at MacroID - 1 so rows stay ordered by ID. If that index is out of
		/// range, the row goes before the last row.
		/// </summary>
		private void InsertMacroNo()
		{
			this.MacroName = "脚本_" + this.MacroID;
			Common.ListBoxItem item = new Common.ListBoxItem
			{
				Title = this.MacroName,
				MacroID = this.MacroID,
				Num = this.MacroID.ToString()
			};
			try
			{
				this.listMacroName.Items.Insert(this.MacroID - 1, item);
			}
			catch (Exception)
			{
				this.listMacroName.Items.Insert(this.listMacroName.Items.Count - 1, item);
			}
			this.listMacroName.SelectedItem = item;
			this.listMacroName.Invalidate();
		}

		/// <summary>
		/// Variant that takes a base name and appends the ID in parentheses. It sets neither Num
		/// nor MacroName.
		/// </summary>
		private void CreateMacroNo(string MacroName)
		{
			MacroName = MacroName + "(" + this.MacroID + ")";
			Common.ListBoxItem item = new Common.ListBoxItem
			{
				Title = MacroName,
				MacroID = this.MacroID
			};
			this.listMacroName.Items.Add(item);
			this.listMacroName.SelectedItem = item;
			this.listMacroName.Invalidate();
		}

		/// <summary>
		/// Insert variant of the named form above, with the same index fallback as InsertMacroNo.
		/// </summary>
		private void InsertMacroNo(string MacroName)
		{
			MacroName = MacroName + "(" + this.MacroID + ")";
			Common.ListBoxItem item = new Common.ListBoxItem
			{
				Title = MacroName,
				MacroID = this.MacroID
			};
			try
			{
				this.listMacroName.Items.Insert(this.MacroID - 1, item);
			}
			catch (Exception)
			{
				this.listMacroName.Items.Insert(this.listMacroName.Items.Count - 1, item);
			}
			this.listMacroName.SelectedItem = item;
			this.listMacroName.Invalidate();
		}

		/// <summary>
		/// Starts a fresh recording. It clears the rows and ItemNumber, appends new events
		/// (InsertMacro is false), locks the name list and delay combo, clears the held-key list
		/// and installs KeyboardHookProc. isInsertMacroHook takes the InHook result, which gates
		/// all mouse and wheel recording.
		/// </summary>
		private void btnStart_MouseUp(object sender, MouseEventArgs e)
		{
			this.listMacroData.canDoubleClick = false;
			this.listMacroName.Enabled = false;
			this.myComboBoxtime.Enabled = false;
			this.InsertMacro = this.listMacroData.canDoubleClick;
			if (this.listMacroName.SelectedItem != null)
			{
				this.MacroName = (this.listMacroName.SelectedItem as Common.ListBoxItem).Title;
			}
			this.CreareItem();
			this.Start();
			this.dSkinScrollBar.ScrollBarLenght = 184;
			this.AscDoublieEnabeld.Clear();
			this.isInsertMacroHook = !DeviceInfo._findHidBll.UnHook();
			this.btnInsert.Enabled = this.isInsertMacroHook;
			this.btnMoveUp.Enabled = this.isInsertMacroHook;
			this.btnMoveDown.Enabled = this.isInsertMacroHook;
			this.btnClear.Enabled = this.isInsertMacroHook;
			this.btnNew.Enabled = this.isInsertMacroHook;
			this.btnCopy.Enabled = this.isInsertMacroHook;
			this.btnDel.Enabled = this.isInsertMacroHook;
			this.btnImput.Enabled = this.isInsertMacroHook;
			this.btnOut.Enabled = this.isInsertMacroHook;
			this.isInsertMacroHook = DeviceInfo._findHidBll.InHook(new CommonClass.HookProc(this.KeyboardHookProc));
		}

		/// <summary>
		/// Records into the existing events after the selected row, and does nothing when the list
		/// is empty. ItemNumber 0 makes the first new event restart the delay clock, and disabling
		/// listMacroData keeps the insert point from moving.
		/// </summary>
		private void btnInsert_MouseUp(object sender, MouseEventArgs e)
		{
			this.ItemNumber = 0;
			this.listMacroData.canDoubleClick = false;
			this.listMacroName.Enabled = false;
			this.myComboBoxtime.Enabled = false;
			if (this.listMacroData.Items.Count > 0)
			{
				this.btnStart.Enabled = false;
				this.InsertMacro = true;
				this.TempCurrentDelay = System.DateTime.Now;
				this.InsertIndex = this.listMacroData.SelectedIndex;
				this.listMacroData.Enabled = false;
				this.AscDoublieEnabeld.Clear();
				this.isInsertMacroHook = !DeviceInfo._findHidBll.UnHook();
				this.btnInsert.Enabled = this.isInsertMacroHook;
				this.btnMoveUp.Enabled = this.isInsertMacroHook;
				this.btnMoveDown.Enabled = this.isInsertMacroHook;
				this.btnClear.Enabled = this.isInsertMacroHook;
				this.btnNew.Enabled = this.isInsertMacroHook;
				this.btnCopy.Enabled = this.isInsertMacroHook;
				this.btnDel.Enabled = this.isInsertMacroHook;
				this.btnImput.Enabled = this.isInsertMacroHook;
				this.btnOut.Enabled = this.isInsertMacroHook;
				this.isInsertMacroHook = DeviceInfo._findHidBll.InHook(new CommonClass.HookProc(this.KeyboardHookProc));
			}
		}

		private void CreareItem()
		{
			this.listMacroData.Items.Clear();
			this.ItemNumber = 0;
		}

		/// <summary>
		/// Clears the shown rows and the shared data cache, then requests the data of macro
		/// MacroID. ShowMacroList later builds rows from that cache.
		/// </summary>
		public void GetMacroInfo()
		{
			this.listMacroData.Items.Clear();
			MacroNameList.myMouseMacroData.Clear();
			byte[] buff = new byte[65];
			buff[1] = 7;
			buff[2] = 1;
			buff[3] = (byte)this.MacroID;
			DeviceInfo._findHidBll._myHid.SendToDevice64(buff, false, 1);
		}

		/// <summary>
		/// Clears the cached name list and requests the names with the same command but a different
		/// sub-command byte.
		/// </summary>
		public void GetMacroNameList()
		{
			MacroNameList.myMouseMacroName.Clear();
			byte[] buff = new byte[65];
			buff[1] = 7;
			buff[2] = 2;
			DeviceInfo._findHidBll._myHid.SendToDevice64(buff, false, 1);
		}

		/// <summary>
		/// Like DelMacro, but leaves the config file alone. Convert.ToByte throws for IDs above
		/// 255, where DelMacro's cast would wrap.
		/// </summary>
		public bool DeleteMacro()
		{
			byte[] buff = new byte[65];
			buff[1] = 3;
			buff[2] = System.Convert.ToByte(this.MacroID);
			return DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
		}

		/// <summary>
		/// Sends the header that opens a transfer and prepares the pack list. The length field is
		/// the pack-list count before the name is added, plus 36, high byte first: 20 event bytes
		/// give 56, so bytes 4 and 5 are 0 and 56. Resetting offset, LastAccessMouse and
		/// isDelMacroID readies DownMacro for the chunks.
		/// </summary>
		public void PackPower()
		{
			byte[] buff = new byte[65];
			int length = this.ListBoxItemPackList.Count + 36;
			this.offset = 0;
			buff[0] = (byte)this.offset;
			buff[1] = 1;
			buff[2] = (byte)this.CmdType;
			buff[3] = (byte)this.MacroID;
			buff[4] = (byte)(length >> 8);
			buff[5] = (byte)length;
			DeviceInfo._findHidBll._myHid.LastAccessMouse = 0;
			DeviceInfo._findHidBll._myHid.isDelMacroID = false;
			byte[] nameBytes = DeviceInfo._findHidBll._myHid.Changecode(this.MacroName);
			// Inserting at i keeps the name bytes in order ahead of the events. The 0 is inserted
			// last, so it ends up first: [0, name..., events...].
			for (int i = 0; i < nameBytes.Length; i++)
			{
				this.ListBoxItemPackList.Insert(i, nameBytes[i]);
			}
			this.ListBoxItemPackList.Insert(0, 0);
			DeviceInfo._findHidBll._myHid.SendToDevice64(buff, false, 1);
			this.MacroCmdSave.Add(buff);
		}

		/// <summary>
		/// Writes the bytes to the debug output as decimals separated by spaces.
		/// </summary>
		public void StringOut(byte[] buff)
		{
			string text = string.Empty;
			for (int i = 0; i < buff.Length; i++)
			{
				text = text + buff[i] + " ";
			}
			System.Diagnostics.Debug.WriteLine(text);
		}

		/// <summary>
		/// Sends the next chunk of the pack list each time the device raises Mousedown_event. Byte
		/// 5 holds the chunk size, min(59, remaining); data starts at byte 6; bytes 3 and 4 hold
		/// DataAccessMouse + offset. A chunk goes out only while that address equals rec_addr;
		/// otherwise the transfer ends and the names are reread. Example: 130 bytes go as 59, 59,
		/// 12 and then a zero-length chunk, which closes the transfer.
		/// </summary>
		public void DownMacro(int ID)
		{
			try
			{
				if (!DeviceInfo._findHidBll._myHid.End)
				{
					// When either address reaches 65535, nothing is sent: the macro's row is
					// removed and a message is shown.
					if (DeviceInfo._findHidBll._myHid.DataAccessMouse >= 65535 || DeviceInfo._findHidBll._myHid.LastAccessMouse > 65535)
					{
						this.offset = 0;
						DeviceInfo._findHidBll._myHid.End = true;
						this.IsCreate = true;
						this.btnSave.Enabled = DeviceInfo._findHidBll._myHid.End;
						this.btnNew.Enabled = DeviceInfo._findHidBll._myHid.End;
						this.btnCopy.Enabled = DeviceInfo._findHidBll._myHid.End;
						this.btnStart.Enabled = DeviceInfo._findHidBll._myHid.End;
						foreach (Common.ListBoxItem listBoxItem in this.listMacroName.Items)
						{
							if (listBoxItem.MacroID == ID)
							{
								this.listMacroName.Items.Remove(listBoxItem);
								this.listMacroName.Invalidate();
								break;
							}
						}
						this.MyMsgShow = new LORVEZA.小界面.G91Message("剩余空间不足", 1);
						this.MyMsgShow.ShowDialog();
					}
					else
					{
						// PackPower clears isDelMacroID; while it is set, events are ignored.
						if (!DeviceInfo._findHidBll._myHid.isDelMacroID)
						{
							int address = 0;
							byte[] buff = new byte[65];
							buff[0] = 0;
							buff[1] = 2;
							buff[2] = System.Convert.ToByte(ID);
							// The first chunk is checked against DataAccessMouse, later ones
							// against LastAccessMouse, which PackPower reset to 0.
							if (this.offset == 0)
							{
								this.rec_addr = DeviceInfo._findHidBll._myHid.DataAccessMouse;
							}
							else
							{
								this.rec_addr = DeviceInfo._findHidBll._myHid.LastAccessMouse;
							}
							// Example: 130 entries at offset 118 leave 12, so byte 5 is 12.
							if (this.offset + 59 > this.ListBoxItemPackList.Count)
							{
								buff[5] = (byte)(this.ListBoxItemPackList.Count - this.offset);
							}
							else
							{
								buff[5] = 59;
							}
							for (int i = 0; i < buff[5]; i++)
							{
								// Convert.ToInt16 accepts both the ints from MacroItemToBuff and
								// the strings from an imported file.
								buff[6 + i] = (byte)System.Convert.ToInt16(this.ListBoxItemPackList[i + this.offset]);
							}
							// High byte first: address 320 gives bytes 1 and 64.
							address = DeviceInfo._findHidBll._myHid.DataAccessMouse + this.offset;
							buff[3] = (byte)(address >> 8);
							buff[4] = (byte)address;
							if (address == this.rec_addr)
							{
								DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
								if (buff[5] == 0)
								{
									DeviceInfo._findHidBll._myHid.End = true;
									// The dialog must run on the UI thread, so it is invoked when
									// this handler runs on another thread.
									if (this.IsShow)
									{
										if (this.InvokeRequired)
										{
											base.Invoke(new System.EventHandler(delegate(object _a, EventArgs _b)
											{
												this.MyMsgShow = new LORVEZA.小界面.G91Message("保存成功!", 1);
												this.MyMsgShow.ShowDialog();
											}));
										}
										else
										{
											this.MyMsgShow = new LORVEZA.小界面.G91Message("保存成功!", 1);
											this.MyMsgShow.ShowDialog();
										}
									}
									this.offset = 0;
									this.IsCreate = DeviceInfo._findHidBll._myHid.End;
									this.btnSave.Enabled = DeviceInfo._findHidBll._myHid.End;
									this.btnNew.Enabled = DeviceInfo._findHidBll._myHid.End;
									this.btnCopy.Enabled = DeviceInfo._findHidBll._myHid.End;
									this.btnStart.Enabled = DeviceInfo._findHidBll._myHid.End;
									// Prefixing the ID changes only the list given to
									// UpdateProfileMacro; all device chunks have already been
									// sent.
									this.ListBoxItemPackList.Insert(0, this.MacroID);
									this.MyXml.UpdateProfileMacro(DeviceInfo.m_sCurConfigFile, this.ListBoxItemPackList, this.MacroID);
									MacroNameList.myMouseMacroName.Clear();
									System.Threading.Thread.Sleep(500);
									DeviceInfo._findHidBll.GetMacroName();
								}
							}
							else
							{
								DeviceInfo._findHidBll._myHid.End = true;
								this.IsCreate = true;
								this.btnSave.Enabled = DeviceInfo._findHidBll._myHid.End;
								this.btnNew.Enabled = DeviceInfo._findHidBll._myHid.End;
								this.btnCopy.Enabled = DeviceInfo._findHidBll._myHid.End;
								this.btnStart.Enabled = DeviceInfo._findHidBll._myHid.End;
								DeviceInfo._findHidBll.GetMacroName();
							}
							// After the zero-length chunk, offset has just been reset to 0, so
							// adding 0 keeps it there.
							this.offset += buff[5];
						}
					}
				}
				else
				{
					// End was already set, so a stray event only re-enables the buttons.
					DeviceInfo._findHidBll._myHid.End = true;
					this.IsCreate = true;
					this.btnSave.Enabled = DeviceInfo._findHidBll._myHid.End;
					this.btnNew.Enabled = DeviceInfo._findHidBll._myHid.End;
					this.btnCopy.Enabled = DeviceInfo._findHidBll._myHid.End;
					this.btnStart.Enabled = DeviceInfo._findHidBll._myHid.End;
				}
			}
			catch (Exception)
			{
				// Any failure ends the transfer and re-enables the buttons, so the form is not
				// left locked.
				this.IsCreate = true;
				DeviceInfo._findHidBll._myHid.End = true;
				this.btnSave.Enabled = DeviceInfo._findHidBll._myHid.End;
				this.btnNew.Enabled = DeviceInfo._findHidBll._myHid.End;
				this.btnCopy.Enabled = DeviceInfo._findHidBll._myHid.End;
				this.btnStart.Enabled = DeviceInfo._findHidBll._myHid.End;
			}
		}

		/// <summary>
		/// Rebuilds ListBoxItemPackList from the shown rows. Key events 2 and 3 and button events 4
		/// and 5 take five entries: type, code, 1, delay high, delay low. Key codes pass through
		/// ToIndex; button codes go as stored. Wheel events 8 and 9 take four entries, with no
		/// code, and other types are dropped. Example: Time 300 gives high 1 and low 44. Only the
		/// low 16 bits of Time survive.
		/// </summary>
		public void MacroItemToBuff()
		{
			this.ListBoxItemPackList.Clear();
			foreach (Common.ListBoxItem listBoxItem in this.listMacroData.Items)
			{
				switch (listBoxItem.EventType)
				{
				case 2:
				case 3:
				{
					int keyIndex = DeviceInfo._findHidBll.ToIndex(listBoxItem.KeyValue);
					this.ListBoxItemPackList.Add(listBoxItem.EventType);
					this.ListBoxItemPackList.Add(keyIndex);
					int time = listBoxItem.Time;
					int delayHigh = (byte)(time >> 8);
					int delayLow = (byte)time;
					this.ListBoxItemPackList.Add(1);
					this.ListBoxItemPackList.Add(delayHigh);
					this.ListBoxItemPackList.Add(delayLow);
					break;
				}
				case 4:
				case 5:
				{
					this.ListBoxItemPackList.Add(listBoxItem.EventType);
					this.ListBoxItemPackList.Add(listBoxItem.KeyValue);
					int time = listBoxItem.Time;
					int delayHigh = (byte)(time >> 8);
					int delayLow = (byte)time;
					this.ListBoxItemPackList.Add(1);
					this.ListBoxItemPackList.Add(delayHigh);
					this.ListBoxItemPackList.Add(delayLow);
					break;
				}
				case 8:
				case 9:
				{
					this.ListBoxItemPackList.Add(listBoxItem.EventType);
					int time = listBoxItem.Time;
					int delayHigh = (byte)(time >> 8);
					int delayLow = (byte)time;
					this.ListBoxItemPackList.Add(1);
					this.ListBoxItemPackList.Add(delayHigh);
					this.ListBoxItemPackList.Add(delayLow);
					break;
				}
				}
			}
		}

		/// <summary>
		/// Parses MacroNameList.myMouseMacroData into rows on the UI thread. Types 2 to 5 use five
		/// bytes, read by ShowItem0xff at Index. For 8 and 9, Index first moves past the type byte,
		/// so ShowItem0xff's I+1 and I+2 land on the delay, and 1 + 3 covers four bytes. Any other
		/// byte is skipped on its own. This matches the layout MacroItemToBuff writes; exceptions
		/// are swallowed.
		/// </summary>
		public void ShowMacroList()
		{
			try
			{
				int Index = 0;
				this.readItemNumber = 0;
				this.listMacroData.Items.Clear();
				this.dSkinScrollBar.ScrollBarLenght = 20;
				if (MacroNameList.myMouseMacroData.Count > 0)
				{
					base.Invoke(new System.EventHandler(delegate(object _a, EventArgs _b)
					{
						while (Index < MacroNameList.myMouseMacroData.Count)
						{
							int eventType = Convert.ToInt16(MacroNameList.myMouseMacroData[Index]);
							switch (eventType)
							{
							case 2:
								this.ShowItem0xff(eventType, ref Index);
								Index += 5;
								break;
							case 3:
								this.ShowItem0xff(eventType, ref Index);
								Index += 5;
								break;
							case 4:
								this.ShowItem0xff(eventType, ref Index);
								Index += 5;
								break;
							case 5:
								this.ShowItem0xff(eventType, ref Index);
								Index += 5;
								break;
							case 8:
								Index++;
								this.ShowItem0xff(8, ref Index);
								Index += 3;
								break;
							case 9:
								Index++;
								this.ShowItem0xff(9, ref Index);
								Index += 3;
								break;
							default:
								Index++;
								break;
							}
						}
						// ItemNumber takes the row count. The thumb shrinks by one per row from
						// 184, and Maximum is fixed at 90.
						this.ItemNumber = this.listMacroData.Items.Count;
						if (this.listMacroData.Items.Count > 0)
						{
							this.listMacroData.SelectedIndex = 0;
							this.dSkinScrollBar.Value = 1;
						}
						if (this.listMacroData.Items.Count > 0)
						{
							this.dSkinScrollBar.ScrollBarLenght = 184 - this.listMacroData.Items.Count;
						}
						if (this.listMacroData.Items.Count > 0)
						{
							this.dSkinScrollBar.Maximum = 90;
						}
					}));
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void ShowItem0xff(int eventType, ref int I)
		{
			this.readItemNumber++;
			int code = 0;
			int delayHigh = 0;
			int delayLow = 0;
			int time = 0;
			Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
			switch (eventType)
			{
			case 2:
			{
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 3]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 4]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				code = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.Title = this.MyXml.ValueToKey(FindHIDBLL.Dekey(System.Convert.ToByte(code)));
				listBoxItem.EventType = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I]);
				listBoxItem.KeyValue = System.Convert.ToByte(FindHIDBLL.Dekey(code));
				break;
			}
			case 3:
			{
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 3]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 4]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
				code = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.Title = this.MyXml.ValueToKey(FindHIDBLL.Dekey(System.Convert.ToByte(code)));
				listBoxItem.EventType = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I]);
				listBoxItem.KeyValue = System.Convert.ToByte(FindHIDBLL.Dekey(code));
				break;
			}
			case 4:
			{
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 3]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 4]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				code = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.EventType = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I]);
				listBoxItem.KeyValue = System.Convert.ToByte(code);
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
				switch (code)
				{
				case 1:
					listBoxItem.Title = "左键";
					break;
				case 2:
					listBoxItem.Title = "右键";
					break;
				case 3:
					listBoxItem.Title = "中键";
					break;
				case 5:
					listBoxItem.Title = "K4抬起";
					break;
				case 6:
					listBoxItem.Title = "K5抬起";
					break;
				}
				break;
			}
			case 5:
			{
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 3]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 4]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				code = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.EventType = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I]);
				listBoxItem.KeyValue = System.Convert.ToByte(code);
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
				switch (code)
				{
				case 1:
					listBoxItem.Title = "左键";
					break;
				case 2:
					listBoxItem.Title = "右键";
					break;
				case 3:
					listBoxItem.Title = "中键";
					break;
				case 5:
					listBoxItem.Title = "K4抬起";
					break;
				case 6:
					listBoxItem.Title = "K5抬起";
					break;
				}
				break;
			}
			case 8:
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.EventType = eventType;
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 2]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				listBoxItem.KeyValue = System.Convert.ToByte(code);
				listBoxItem.Title = "向上滚动";
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
				break;
			case 9:
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.EventType = eventType;
				delayHigh = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				delayLow = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 2]);
				time = (delayHigh << 8) + delayLow;
				listBoxItem.Time = time;
				listBoxItem.KeyValue = System.Convert.ToByte(code);
				listBoxItem.Title = "向下滚动";
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
				break;
			// Not reached from ShowMacroList, which calls this only with types 2 to 5, 8 and 9.
			default:
				code = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I + 1]);
				listBoxItem.Num = this.readItemNumber.ToString();
				listBoxItem.Title = this.MyXml.ValueToKey(FindHIDBLL.Dekey(System.Convert.ToByte(code)));
				listBoxItem.EventType = System.Convert.ToInt16(MacroNameList.myMouseMacroData[I]);
				break;
			}
			this.listMacroData.Items.Add(listBoxItem);
		}

		/// <summary>
		/// Turns a press or release on btnMouseClick into a row. Type is 4 from MouseDown and 5
		/// from MouseUp, and KeyValue is 1 for left, 3 for middle and 2 for right, matching
		/// ShowItem0xff's titles. Other buttons are ignored. The new event's delay is written onto
		/// the selected row, which is the event before it, and the first event starts the clock.
		/// </summary>
		public void MouseHook(MouseEventArgs e, int Type)
		{
			if (this.isInsertMacroHook)
			{
				this.btnMouseClick.Focus();
				Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
				System.Windows.Forms.MouseButtons button = e.Button;
				if (button != System.Windows.Forms.MouseButtons.Left)
				{
					if (button != System.Windows.Forms.MouseButtons.Middle)
					{
						if (button == System.Windows.Forms.MouseButtons.Right)
						{
							this.ItemNumber++;
							listBoxItem.EventType = Type;
							if (Type == 4)
							{
								listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
							}
							else
							{
								listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
							}
							listBoxItem.Num = this.ItemNumber.ToString();
							listBoxItem.KeyValue = 2;
							listBoxItem.Title = "右键";
							// The measured delay belongs to the previous event: it is the wait
							// before this one.
							if (this.ItemNumber > 1)
							{
								(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
							}
							else
							{
								listBoxItem.Time = 0;
								this.TempCurrentDelay = System.DateTime.Now;
							}
							// Appending scrolls to the end. Inserting places the row at
							// InsertIndex + 1, renumbers, and scrolls so the view starts three
							// rows above the selection.
							if (!this.InsertMacro)
							{
								this.listMacroData.Items.Add(listBoxItem);
								this.dSkinScrollBar.Value = 300;
							}
							else
							{
								int scrollValue = 0;
								if (this.listMacroData.SelectedIndex - 3 > 0)
								{
									scrollValue = this.listMacroData.SelectedIndex - 3;
								}
								else
								{
									scrollValue = 0;
								}
								this.dSkinScrollBar.Value = scrollValue;
								this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
								this.MacroNoPaixun();
								this.InsertIndex++;
							}
							// Only releases shrink the thumb, by one each, down to 20.
							if (Type == 5 && this.dSkinScrollBar.ScrollBarLenght > 20)
							{
								this.dSkinScrollBar.ScrollBarLenght--;
							}
							this.listMacroData.SelectedItem = listBoxItem;
							this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
						}
					}
					else
					{
						this.ItemNumber++;
						listBoxItem.EventType = Type;
						if (Type == 4)
						{
							listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
						}
						else
						{
							listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
						}
						listBoxItem.Num = this.ItemNumber.ToString();
						listBoxItem.KeyValue = 3;
						listBoxItem.Title = "中键";
						if (this.ItemNumber > 1)
						{
							(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
						}
						else
						{
							listBoxItem.Time = 0;
							this.TempCurrentDelay = System.DateTime.Now;
						}
						if (!this.InsertMacro)
						{
							this.listMacroData.Items.Add(listBoxItem);
							this.dSkinScrollBar.Value = 300;
						}
						else
						{
							int scrollValue = 0;
							if (this.listMacroData.SelectedIndex - 3 > 0)
							{
								scrollValue = this.listMacroData.SelectedIndex - 3;
							}
							else
							{
								scrollValue = 0;
							}
							this.dSkinScrollBar.Value = scrollValue;
							this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
							this.MacroNoPaixun();
							this.InsertIndex++;
						}
						if (Type == 5 && this.dSkinScrollBar.ScrollBarLenght > 20)
						{
							this.dSkinScrollBar.ScrollBarLenght--;
						}
						this.listMacroData.SelectedItem = listBoxItem;
						this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
					}
				}
				else
				{
					this.ItemNumber++;
					listBoxItem.EventType = Type;
					if (Type == 4)
					{
						listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
					}
					else
					{
						listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
					}
					listBoxItem.Num = this.ItemNumber.ToString();
					listBoxItem.KeyValue = 1;
					listBoxItem.Title = "左键";
					if (this.ItemNumber > 1)
					{
						(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
					}
					else
					{
						listBoxItem.Time = 0;
						this.TempCurrentDelay = System.DateTime.Now;
					}
					if (!this.InsertMacro)
					{
						this.listMacroData.Items.Add(listBoxItem);
						this.dSkinScrollBar.Value = 300;
					}
					else
					{
						int scrollValue = 0;
						if (this.listMacroData.SelectedIndex - 3 > 0)
						{
							scrollValue = this.listMacroData.SelectedIndex - 3;
						}
						else
						{
							scrollValue = 0;
						}
						this.dSkinScrollBar.Value = scrollValue;
						this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
						this.MacroNoPaixun();
						this.InsertIndex++;
					}
					if (Type == 5 && this.dSkinScrollBar.ScrollBarLenght > 20)
					{
						this.dSkinScrollBar.ScrollBarLenght--;
					}
					this.listMacroData.SelectedItem = listBoxItem;
					this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
				}
			}
		}

		/// <summary>
		/// Records wheel turns over btnMouseClick while the hook is active and ItemNumber is below
		/// MacroCountSum. A positive Delta gives type 8, anything else type 9, both with KeyValue
		/// 0. Delay and placement follow MouseHook, but every turn shrinks the thumb.
		/// </summary>
		public void MouseWheel(object sender, MouseEventArgs e)
		{
			if (this.isInsertMacroHook && this.isWheel && this.ItemNumber < this.MacroCountSum)
			{
				Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
				if (e.Delta > 0)
				{
					this.ItemNumber++;
					listBoxItem.EventType = 8;
					listBoxItem.Num = this.ItemNumber.ToString();
					listBoxItem.KeyValue = 0;
					listBoxItem.Title = "向上滚动";
					listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
					if (this.ItemNumber > 1)
					{
						(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
					}
					else
					{
						listBoxItem.Time = 0;
						this.TempCurrentDelay = System.DateTime.Now;
					}
					if (!this.InsertMacro)
					{
						this.listMacroData.Items.Add(listBoxItem);
						this.dSkinScrollBar.Value = 300;
					}
					else
					{
						int scrollValue = 0;
						if (this.listMacroData.SelectedIndex - 3 > 0)
						{
							scrollValue = this.listMacroData.SelectedIndex - 3;
						}
						else
						{
							scrollValue = 0;
						}
						this.dSkinScrollBar.Value = scrollValue;
						this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
						this.MacroNoPaixun();
						this.InsertIndex++;
					}
					if (this.dSkinScrollBar.ScrollBarLenght > 20)
					{
						this.dSkinScrollBar.ScrollBarLenght--;
					}
					this.listMacroData.SelectedItem = listBoxItem;
				}
				else
				{
					this.ItemNumber++;
					listBoxItem.EventType = 9;
					listBoxItem.Num = this.ItemNumber.ToString();
					listBoxItem.KeyValue = 0;
					listBoxItem.Title = "向下滚动";
					listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
					if (this.ItemNumber > 1)
					{
						(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
					}
					else
					{
						listBoxItem.Time = 0;
						this.TempCurrentDelay = System.DateTime.Now;
					}
					if (!this.InsertMacro)
					{
						this.listMacroData.Items.Add(listBoxItem);
						this.dSkinScrollBar.Value = 300;
					}
					else
					{
						int scrollValue = 0;
						if (this.listMacroData.SelectedIndex - 3 > 0)
						{
							scrollValue = this.listMacroData.SelectedIndex - 3;
						}
						else
						{
							scrollValue = 0;
						}
						this.dSkinScrollBar.Value = scrollValue;
						this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
						this.MacroNoPaixun();
						this.InsertIndex++;
					}
					if (this.dSkinScrollBar.ScrollBarLenght > 20)
					{
						this.dSkinScrollBar.ScrollBarLenght--;
					}
					this.listMacroData.SelectedItem = listBoxItem;
				}
			}
		}

		/// <summary>
		/// Hook callback for keys. It stops recording once the list holds MacroCountSum rows and
		/// drops the codes EnabeldAsc flags. It calls both the down and up handlers; each acts only
		/// on its own wParam values. The KeyMSG is stored on the shared _Cmd object, and 1 is
		/// returned whether or not a key was recorded.
		/// </summary>
		private int KeyboardHookProc(int nCode, int wParam, System.IntPtr lParam)
		{
			if (this.listMacroData.Items.Count < this.MacroCountSum)
			{
				DeviceInfo._findHidBll._Cmd.m = (CommonClass.KeyMSG)Marshal.PtrToStructure(lParam, typeof(CommonClass.KeyMSG));
				if (this.EnabeldAsc(DeviceInfo._findHidBll._Cmd.m) <= 0)
				{
					this.KeyBoardDonw(wParam, DeviceInfo._findHidBll._Cmd.m);
					this.KeyBoardUp(wParam, DeviceInfo._findHidBll._Cmd.m);
				}
			}
			return 1;
		}

		/// <summary>
		/// Sets each row's Num to its 1-based position.
		/// </summary>
		private void MacroNoPaixun()
		{
			for (int i = 1; i <= this.listMacroData.Items.Count; i++)
			{
				(this.listMacroData.Items[i - 1] as Common.ListBoxItem).Num = i.ToString();
			}
		}

		/// <summary>
		/// Records a key press once per hold: EnabledASCode returns 1 for a key already in
		/// AscDoublieEnabeld, so auto-repeat adds nothing. A failed ValueToKey lookup gives the
		/// title "None".
		/// </summary>
		private void KeyBoardDonw(int wParam, CommonClass.KeyMSG m)
		{
			if (wParam == FileIO.WM_KEYDOWN || wParam == 260)
			{
				if (this.EnabledASCode(m.vkCode) <= 0)
				{
					this.ItemNumber++;
					Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
					listBoxItem.EventType = 2;
					listBoxItem.Num = this.ItemNumber.ToString();
					listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz09;
					listBoxItem.KeyValue = (byte)m.vkCode;
					try
					{
						listBoxItem.Title = this.MyXml.ValueToKey(m.vkCode);
					}
					catch (System.Exception)
					{
						listBoxItem.Title = "None";
					}
					if (!this.InsertMacro)
					{
						if (this.ItemNumber > 1)
						{
							(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
						}
						else
						{
							listBoxItem.Time = 0;
							this.TempCurrentDelay = System.DateTime.Now;
						}
						this.dSkinScrollBar.Value = 100;
						this.listMacroData.Items.Add(listBoxItem);
						this.listMacroData.SelectedItem = listBoxItem;
					}
					else
					{
						if (this.ItemNumber > 1)
						{
							(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
						}
						else
						{
							listBoxItem.Time = 0;
							this.TempCurrentDelay = System.DateTime.Now;
						}
						int scrollValue = 0;
						if (this.listMacroData.SelectedIndex - 3 > 0)
						{
							scrollValue = this.listMacroData.SelectedIndex - 3;
						}
						else
						{
							scrollValue = 0;
						}
						this.dSkinScrollBar.Value = scrollValue;
						this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
						this.listMacroData.SelectedItem = listBoxItem;
						this.MacroNoPaixun();
						this.InsertIndex++;
					}
					this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
				}
			}
		}

		/// <summary>
		/// Records every release and drops the key from the held list, so its next press records
		/// again. In insert mode the previous row always gets a delay, even when ItemNumber is 1.
		/// </summary>
		private void KeyBoardUp(int wParam, CommonClass.KeyMSG m)
		{
			if (wParam == FileIO.WM_KEYUP || wParam == 261)
			{
				this.AscDoublieEnabeld.Remove(this.AscDoublieEnabeld.Find((int var) => var == m.vkCode));
				this.ItemNumber++;
				Common.ListBoxItem listBoxItem = new Common.ListBoxItem();
				listBoxItem.EventType = 3;
				listBoxItem.Num = this.ItemNumber.ToString();
				listBoxItem.ItemImage = LORVEZA.Properties.Resources.hsz10;
				listBoxItem.KeyValue = (byte)m.vkCode;
				try
				{
					listBoxItem.Title = this.MyXml.ValueToKey(m.vkCode);
				}
				catch (System.Exception)
				{
					listBoxItem.Title = "None";
				}
				if (!this.InsertMacro)
				{
					listBoxItem.Time = 0;
					// A release that comes first, of a key held when recording started, starts the
					// clock as a first press does.
					if (this.ItemNumber > 1)
					{
						(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
					}
					else
					{
						this.TempCurrentDelay = System.DateTime.Now;
					}
					this.dSkinScrollBar.Value = 100;
					if (this.dSkinScrollBar.ScrollBarLenght > 20)
					{
						this.dSkinScrollBar.ScrollBarLenght--;
					}
					this.listMacroData.Items.Add(listBoxItem);
					this.listMacroData.SelectedItem = listBoxItem;
				}
				else
				{
					(this.listMacroData.SelectedItem as Common.ListBoxItem).Time = this.CalcDelay();
					listBoxItem.Time = 0;
					int scrollValue = 0;
					if (this.listMacroData.SelectedIndex - 3 > 0)
					{
						scrollValue = this.listMacroData.SelectedIndex - 3;
					}
					else
					{
						scrollValue = 0;
					}
					this.dSkinScrollBar.Value = scrollValue;
					if (this.dSkinScrollBar.ScrollBarLenght > 20)
					{
						this.dSkinScrollBar.ScrollBarLenght--;
					}
					this.listMacroData.Items.Insert(this.InsertIndex + 1, listBoxItem);
					this.listMacroData.SelectedItem = listBoxItem;
					this.MacroNoPaixun();
					this.InsertIndex++;
				}
				this.dSkinScrollBar.Maximum = this.listMacroData.Items.Count;
			}
		}

		/// <summary>
		/// Returns the delay in ms for the previous event. With MyCheckDelay unchecked, it uses the
		/// combo text minus its last two characters, so "250ms" gives 250. When checked, it uses
		/// elapsed ticks / 10000, since a tick is 100 ns, so 1.5 s gives 1500. A zero becomes 10.
		/// The clock restarts on every call, so each call measures from the one before.
		/// </summary>
		private int CalcDelay()
		{
			int delay = 0;
			if (!this.MyCheckDelay.Checked)
			{
				delay = System.Convert.ToInt32(this.myComboBoxtime.Text.Substring(0, this.myComboBoxtime.Text.Length - 2));
			}
			else
			{
				delay = (int)((System.DateTime.Now.Ticks - this.TempCurrentDelay.Ticks) / 10000L);
			}
			if (delay == 0)
			{
				delay = 10;
			}
			this.TempCurrentDelay = System.DateTime.Now;
			return delay;
		}

		/// <summary>
		/// Returns 1 if Code is already held; otherwise adds it and returns 0.
		/// </summary>
		private int EnabledASCode(int Code)
		{
			int result = 0;
			if (this.AscDoublieEnabeld.Exists((int var) => var == Code))
			{
				result = 1;
			}
			else
			{
				this.AscDoublieEnabeld.Add(Code);
			}
			return result;
		}

		/// <summary>
		/// Returns 1 for the listed vkCode, scanCode and flags combinations, which KeyboardHookProc
		/// then ignores; any other key gives 0.
		/// </summary>
		private int EnabeldAsc(CommonClass.KeyMSG m)
		{
			int result = 0;
			if (m.vkCode == 182 && m.scanCode == 0 && m.flags == 17)
			{
				result = 1;
			}
			if (m.vkCode == 255)
			{
				result = 1;
			}
			if (m.vkCode == 235)
			{
				result = 1;
			}
			if (m.vkCode == 193)
			{
				result = 1;
			}
			if (m.vkCode == 176)
			{
				result = 1;
			}
			if (m.vkCode == 177)
			{
				result = 1;
			}
			if (m.vkCode == 179)
			{
				result = 1;
			}
			if (m.vkCode == 233 && m.flags == 128 && m.scanCode == 113)
			{
				result = 1;
			}
			if (m.vkCode == 255 && m.flags == 128 && m.scanCode == 114)
			{
				result = 1;
			}
			if (m.vkCode == 235 && m.scanCode == 123 && m.flags == 0)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Scrolls the name list so that row Value is at the top.
		/// </summary>
		private void dSkinScrollBarMacroName_ValueChanged(object sender, System.EventArgs e)
		{
			this.listMacroName.TopIndex = this.dSkinScrollBarMacroName.Value;
		}

		/// <summary>
		/// Resends the selected macro like btnSave does, but with IsShow false, so no success
		/// message appears. A row must be selected, since its Title is read directly.
		/// </summary>
		private void listMacroName_UpdateChanged(object sender, System.EventArgs e)
		{
			this.MacroName = (this.listMacroName.SelectedItem as Common.ListBoxItem).Title;
			this.IsShow = false;
			this.CmdType = 2;
			this.StopMacroHook();
			this.Stop();
			this.MacroItemToBuff();
			this.PackPower();
		}

		/// <summary>
		/// Writes "MacroName:&lt;name&gt;$" followed by each packed byte and "$". Names may have a
		/// weight of at most 15, as measured by NameWeight.
		/// </summary>
		private void btnOut_MouseUp(object sender, MouseEventArgs e)
		{
			string fileName = string.Empty;
			string name = string.Empty;
			Common.ListBoxItem listBoxItem = this.listMacroName.SelectedItem as Common.ListBoxItem;
			if (listBoxItem != null)
			{
				System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				saveFileDialog.Filter = "(*.ini)|*.ini";
				saveFileDialog.FileName = listBoxItem.Title;
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					fileName = saveFileDialog.FileName;
					name = System.IO.Path.GetFileNameWithoutExtension(fileName);
					// The exported name comes from the chosen file name, not from the macro's
					// title.
					if (this.NameWeight(name) <= 15)
					{
						string entries = string.Empty;
						string content = string.Empty;
						this.MacroItemToBuff();
						foreach (object entry in this.ListBoxItemPackList)
						{
							// Each entry ends with '$', and Trim removes only whitespace, so the
							// text also ends with '$'.
							entries = entries + entry + "$";
						}
						content = "MacroName:" + name + "$" + entries.Trim();
						// Deleting first makes the append write a fresh file.
						if (System.IO.File.Exists(fileName))
						{
							System.IO.File.Delete(fileName);
						}
						System.IO.File.AppendAllText(fileName, content, System.Text.Encoding.UTF8);
					}
					else
					{
						this.MyMsgShow = new LORVEZA.小界面.G91Message("你输入的名称过长", 1);
						this.MyMsgShow.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// Letters and digits count 1 each, characters above U+00FF count 2, and anything else
		/// (spaces, punctuation, accented Latin-1) counts 0. Example: "ab12" plus two CJK
		/// characters gives 4 + 4 = 8, within the limit of 15.
		/// </summary>
		public int NameWeight(string STR)
		{
			Regex regexDoubleType = new Regex("^[^\0-ÿ]");
			Regex regexLetter = new Regex("^[a-zA-Z]");
			Regex regexDigit = new Regex("^[0-9]");
			int number = 0;
			int wideNumber = 0;
			for (int i = 0; i < STR.Length; i++)
			{
				char c = STR[i];
				if (regexLetter.IsMatch(c.ToString()))
				{
					number++;
				}
				else if (regexDoubleType.IsMatch(c.ToString()))
				{
					wideNumber += 2;
				}
				else if (regexDigit.IsMatch(c.ToString()))
				{
					number++;
				}
			}
			return number + wideNumber;
		}

		/// <summary>
		/// Imports a file written by btnOut when fewer than 30 macros exist. The text is split on
		/// '$', and the first field must contain "MacroName". The remaining fields are event
		/// entries, passed to CompMacroName as strings.
		/// </summary>
		private void btnImput_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.IsMacroCountMax())
			{
				this.IsShow = false;
				string path = string.Empty;
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Filter = "(*.ini)|*.ini";
				openFileDialog.RestoreDirectory = true;
				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					path = openFileDialog.FileName;
					MacroNameList.myMouseMacroData.Clear();
					string content = System.IO.File.ReadAllText(path);
					if (!string.IsNullOrEmpty(content))
					{
						// The final '$' leaves an empty last field after the split.
						ArrayList fields = new ArrayList(content.Trim().Split('$'));
						if (fields.Count > 0 && fields[0].ToString().Contains("MacroName"))
						{
							// Split(':')[1] keeps only the text up to the next ':', so a name
							// containing ':' is cut there.
							this.MacroName = fields[0].ToString().Split(':')[1];
							if (this.NameWeight(this.MacroName) <= 15)
							{
								this.CompMacroName(this.MacroName, fields);
							}
							else
							{
								this.MyMsgShow = new LORVEZA.小界面.G91Message("你输入的名称过长", 1);
								this.MyMsgShow.ShowDialog();
							}
						}
					}
				}
			}
			else
			{
				LORVEZA.小界面.G91Message message = new LORVEZA.小界面.G91Message("宏命令已满！", 1);
				message.ShowDialog();
			}
		}

		/// <summary>
		/// Refuses a title that a row already uses. Otherwise NewMacroNo assigns the ID and adds a
		/// row, and the header field is removed. The row and MacroName take the imported title, and
		/// the remaining fields become the pack list for MacroCreate. Exceptions are swallowed.
		/// </summary>
		private void CompMacroName(string MacroTitle, ArrayList list)
		{
			bool isNew = true;
			foreach (Common.ListBoxItem listBoxItem in this.listMacroName.Items)
			{
				if (listBoxItem.Title == MacroTitle)
				{
					isNew = false;
				}
			}
			if (isNew)
			{
				try
				{
					this.NewMacroNo();
					list.Remove(list[0]);
					if (list[list.Count - 1] == (object)"")
					{
						list.Remove(list[list.Count - 1]);
					}
					this.MacroName = MacroTitle;
					(this.listMacroName.SelectedItem as Common.ListBoxItem).Title = MacroTitle;
					this.ListBoxItemPackList = list;
					this.MacroCreate();
				}
				catch (Exception)
				{
				}
			}
			else
			{
				this.MyMsgShow = new LORVEZA.小界面.G91Message("你导入的宏名称已存在！", 1);
				this.MyMsgShow.ShowDialog();
			}
		}

		/// <summary>
		/// Clicking a row sets the insert point and resets ItemNumber, so the next recorded event
		/// restarts the delay clock.
		/// </summary>
		private void listMacroData_MouseClick(object sender, MouseEventArgs e)
		{
			this.ItemNumber = 0;
			this.InsertIndex = this.listMacroData.SelectedIndex;
		}

		/// <summary>
		/// Disposes the designer components, then the base form.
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
		/// Creates and places the controls and wires the handlers used above. Both custom
		/// scrollbars drive TopIndex of their lists through their ValueChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G91MacroEdit));
			this.labSpeed = new System.Windows.Forms.Label();
			this.Cmdbyte = new System.Windows.Forms.Label();
			this.dSkinScrollBar = new DSkin.Controls.DSkinScrollBar();
			this.dSkinScrollBarMacroName = new DSkin.Controls.DSkinScrollBar();
			this.btnMouseClick = new Common.ImageButton();
			this.btnMoveDown = new Common.ImageButton();
			this.btnMoveUp = new Common.ImageButton();
			this.myComboBoxtime = new ElreNor.MyComboBox();
			this.MyCheckDelay = new Common.QQCheckBox();
			this.listMacroData = new Common.ListBoxEx();
			this.listMacroName = new Common.ListBoxExxMacro();
			this.btnClose = new Common.PictureBoxEx();
			this.btnDel = new Common.ImageButton();
			this.btnCopy = new Common.ImageButton();
			this.btnNew = new Common.ImageButton();
			this.btnImput = new Common.ImageButton();
			this.btnOut = new Common.ImageButton();
			this.btnSave = new Common.ImageButton();
			this.btnCloseEx = new Common.ImageButton();
			this.btnClear = new Common.ImageButton();
			this.btnStop = new Common.ImageButton();
			this.btnInsert = new Common.ImageButton();
			this.btnStart = new Common.ImageButton();
			((System.ComponentModel.ISupportInitialize)(this.btnMouseClick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCloseEx)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
			this.SuspendLayout();
			this.labSpeed.AutoSize = true;
			this.labSpeed.BackColor = System.Drawing.Color.Transparent;
			this.labSpeed.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.labSpeed.ForeColor = System.Drawing.Color.White;
			this.labSpeed.Location = new System.Drawing.Point(54, 325);
			this.labSpeed.Name = "labSpeed";
			this.labSpeed.Size = new System.Drawing.Size(65, 19);
			this.labSpeed.TabIndex = 31;
			this.labSpeed.Text = "延时周期";
			this.Cmdbyte.BackColor = System.Drawing.Color.Transparent;
			this.Cmdbyte.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.Cmdbyte.ForeColor = System.Drawing.Color.White;
			this.Cmdbyte.Location = new System.Drawing.Point(123, 48);
			this.Cmdbyte.Name = "Cmdbyte";
			this.Cmdbyte.Size = new System.Drawing.Size(80, 19);
			this.Cmdbyte.TabIndex = 37;
			this.Cmdbyte.Text = "0 bytes";
			this.Cmdbyte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Cmdbyte.Visible = false;
			this.dSkinScrollBar.ArrowHeight = 12;
			this.dSkinScrollBar.ArrowHoverColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBar.ArrowNormalColor = System.Drawing.Color.DarkGreen;
			this.dSkinScrollBar.ArrowPressColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBar.ArrowScrollBarGap = 3;
			this.dSkinScrollBar.BackColor = System.Drawing.Color.Transparent;
			this.dSkinScrollBar.LargeChange = 10;
			this.dSkinScrollBar.Location = new System.Drawing.Point(253, 71);
			this.dSkinScrollBar.Maximum = 100;
			this.dSkinScrollBar.Minimum = 0;
			this.dSkinScrollBar.Name = "dSkinScrollBar";
			this.dSkinScrollBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.dSkinScrollBar.ScrollBarHoverColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBar.ScrollBarHoverImage = null;
			this.dSkinScrollBar.ScrollBarLenght = 20;
			this.dSkinScrollBar.ScrollBarNormalColor = System.Drawing.Color.DarkGreen;
			this.dSkinScrollBar.ScrollBarNormalImage = null;
			this.dSkinScrollBar.ScrollBarPadding = 1;
			this.dSkinScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
			this.dSkinScrollBar.ScrollBarPressColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBar.ScrollBarPressImage = null;
			this.dSkinScrollBar.ShowArrow = true;
			this.dSkinScrollBar.Size = new System.Drawing.Size(12, 208);
			this.dSkinScrollBar.SmallChange = 1;
			this.dSkinScrollBar.TabIndex = 38;
			this.dSkinScrollBar.Text = "dSkinScrollBar1";
			this.dSkinScrollBar.Value = 0;
			this.dSkinScrollBar.ValueChanged += new System.EventHandler(this.dSkinScrollBar_ValueChanged);
			this.dSkinScrollBarMacroName.ArrowHeight = 12;
			this.dSkinScrollBarMacroName.ArrowHoverColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBarMacroName.ArrowNormalColor = System.Drawing.Color.DarkGreen;
			this.dSkinScrollBarMacroName.ArrowPressColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBarMacroName.ArrowScrollBarGap = 3;
			this.dSkinScrollBarMacroName.BackColor = System.Drawing.Color.Transparent;
			this.dSkinScrollBarMacroName.LargeChange = 10;
			this.dSkinScrollBarMacroName.Location = new System.Drawing.Point(537, 96);
			this.dSkinScrollBarMacroName.Maximum = 100;
			this.dSkinScrollBarMacroName.Minimum = 0;
			this.dSkinScrollBarMacroName.Name = "dSkinScrollBarMacroName";
			this.dSkinScrollBarMacroName.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.dSkinScrollBarMacroName.ScrollBarHoverColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBarMacroName.ScrollBarHoverImage = null;
			this.dSkinScrollBarMacroName.ScrollBarLenght = 20;
			this.dSkinScrollBarMacroName.ScrollBarNormalColor = System.Drawing.Color.DarkGreen;
			this.dSkinScrollBarMacroName.ScrollBarNormalImage = null;
			this.dSkinScrollBarMacroName.ScrollBarPadding = 1;
			this.dSkinScrollBarMacroName.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
			this.dSkinScrollBarMacroName.ScrollBarPressColor = System.Drawing.Color.LimeGreen;
			this.dSkinScrollBarMacroName.ScrollBarPressImage = null;
			this.dSkinScrollBarMacroName.ShowArrow = true;
			this.dSkinScrollBarMacroName.Size = new System.Drawing.Size(12, 268);
			this.dSkinScrollBarMacroName.SmallChange = 1;
			this.dSkinScrollBarMacroName.TabIndex = 39;
			this.dSkinScrollBarMacroName.Text = "dSkinScrollBar1";
			this.dSkinScrollBarMacroName.Value = 0;
			this.dSkinScrollBarMacroName.ValueChanged += new System.EventHandler(this.dSkinScrollBarMacroName_ValueChanged);
			this.btnMouseClick.action = 0;
			this.btnMouseClick.BackColor = System.Drawing.Color.Transparent;
			this.btnMouseClick.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnMouseClick.DownImage = null;
			this.btnMouseClick.flag = 0;
			this.btnMouseClick.ForeColor = System.Drawing.Color.White;
			this.btnMouseClick.HoverImage = global::LORVEZA.Properties.Resources.MouseClickHover;
			this.btnMouseClick.id = 0;
			this.btnMouseClick.IsSmall = false;
			this.btnMouseClick.Location = new System.Drawing.Point(50, 289);
			this.btnMouseClick.Name = "btnMouseClick";
			this.btnMouseClick.NormalImage = global::LORVEZA.Properties.Resources.MouseClickNoraml;
			this.btnMouseClick.Size = new System.Drawing.Size(202, 23);
			this.btnMouseClick.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnMouseClick.TabIndex = 40;
			this.btnMouseClick.TabStop = false;
			this.btnMouseClick.temptag = 0;
			this.btnMouseClick.Text = "移入按键";
			this.btnMouseClick.ToolTipText = null;
			this.btnMouseClick.value = 0;
			this.btnMouseClick.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseClick_MouseDown);
			this.btnMouseClick.MouseEnter += new System.EventHandler(this.btnMouseClick_MouseEnter);
			this.btnMouseClick.MouseLeave += new System.EventHandler(this.btnMouseClick_MouseLeave);
			this.btnMouseClick.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMouseClick_MouseUp);
			this.btnMoveDown.action = 0;
			this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveDown.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnMoveDown.DownImage = null;
			this.btnMoveDown.flag = 0;
			this.btnMoveDown.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnMoveDown.ForeColor = System.Drawing.Color.White;
			this.btnMoveDown.HoverImage = (System.Drawing.Image)resources.GetObject("btnMoveDown.HoverImage");
			this.btnMoveDown.id = 0;
			this.btnMoveDown.IsSmall = false;
			this.btnMoveDown.Location = new System.Drawing.Point(127, 377);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnMoveDown.Size = new System.Drawing.Size(60, 20);
			this.btnMoveDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnMoveDown.TabIndex = 34;
			this.btnMoveDown.TabStop = false;
			this.btnMoveDown.temptag = 0;
			this.btnMoveDown.Text = "下移";
			this.btnMoveDown.ToolTipText = null;
			this.btnMoveDown.value = 0;
			this.btnMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMoveDown_MouseUp);
			this.btnMoveUp.action = 0;
			this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
			this.btnMoveUp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnMoveUp.DownImage = null;
			this.btnMoveUp.flag = 0;
			this.btnMoveUp.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnMoveUp.ForeColor = System.Drawing.Color.White;
			this.btnMoveUp.HoverImage = (System.Drawing.Image)resources.GetObject("btnMoveUp.HoverImage");
			this.btnMoveUp.id = 0;
			this.btnMoveUp.IsSmall = false;
			this.btnMoveUp.Location = new System.Drawing.Point(51, 377);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnMoveUp.Size = new System.Drawing.Size(60, 20);
			this.btnMoveUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnMoveUp.TabIndex = 33;
			this.btnMoveUp.TabStop = false;
			this.btnMoveUp.temptag = 0;
			this.btnMoveUp.Text = "上移";
			this.btnMoveUp.ToolTipText = null;
			this.btnMoveUp.value = 0;
			this.btnMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMoveUp_MouseUp);
			this.myComboBoxtime.BackColor = System.Drawing.Color.Transparent;
			this.myComboBoxtime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.myComboBoxtime.DropDownHeight = 90;
			this.myComboBoxtime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxtime.ForeColor = System.Drawing.Color.White;
			this.myComboBoxtime.FormattingEnabled = true;
			this.myComboBoxtime.IntegralHeight = false;
			this.myComboBoxtime.Location = new System.Drawing.Point(180, 323);
			this.myComboBoxtime.Name = "myComboBoxtime";
			this.myComboBoxtime.Size = new System.Drawing.Size(82, 22);
			this.myComboBoxtime.TabIndex = 32;
			this.MyCheckDelay.AutoSize = true;
			this.MyCheckDelay.BackColor = System.Drawing.Color.Transparent;
			this.MyCheckDelay.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.MyCheckDelay.ForeColor = System.Drawing.Color.White;
			this.MyCheckDelay.Location = new System.Drawing.Point(59, 43);
			this.MyCheckDelay.Name = "MyCheckDelay";
			this.MyCheckDelay.Size = new System.Drawing.Size(51, 21);
			this.MyCheckDelay.TabIndex = 29;
			this.MyCheckDelay.Text = "延时";
			this.MyCheckDelay.UseVisualStyleBackColor = false;
			this.listMacroData.BackColor = System.Drawing.Color.Transparent;
			this.listMacroData.BodyColor = System.Drawing.Color.Transparent;
			this.listMacroData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listMacroData.canDoubleClick = false;
			this.listMacroData.DescriptionColor = System.Drawing.Color.Black;
			this.listMacroData.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listMacroData.Font = new System.Drawing.Font("新宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.listMacroData.FormattingEnabled = true;
			this.listMacroData.ItemHeight = 20;
			this.listMacroData.Location = new System.Drawing.Point(38, 79);
			this.listMacroData.Name = "listMacroData";
			this.listMacroData.SelectedColor = System.Drawing.Color.White;
			this.listMacroData.Size = new System.Drawing.Size(212, 200);
			this.listMacroData.TabIndex = 28;
			this.listMacroData.TitleColor = System.Drawing.Color.White;
			this.listMacroData.VerticalScrollbar = false;
			this.listMacroData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listMacroData_MouseClick);
			this.listMacroName.BackColor = System.Drawing.Color.Transparent;
			this.listMacroName.BodyColor = System.Drawing.Color.Transparent;
			this.listMacroName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listMacroName.canDoubleClick = false;
			this.listMacroName.DescriptionColor = System.Drawing.Color.Black;
			this.listMacroName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.listMacroName.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.listMacroName.ForeColor = System.Drawing.Color.White;
			this.listMacroName.FormattingEnabled = true;
			this.listMacroName.ItemHeight = 20;
			this.listMacroName.Location = new System.Drawing.Point(393, 95);
			this.listMacroName.Name = "listMacroName";
			this.listMacroName.SelectedColor = System.Drawing.Color.White;
			this.listMacroName.Size = new System.Drawing.Size(155, 270);
			this.listMacroName.TabIndex = 27;
			this.listMacroName.TitleColor = System.Drawing.Color.White;
			this.listMacroName.VerticalScrollbar = false;
			this.listMacroName.UpdateChanged += new System.EventHandler(this.listMacroName_UpdateChanged);
			this.listMacroName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listMacroName_MouseDown);
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.DownImage = null;
			this.btnClose.HoverBackColor = System.Drawing.Color.Empty;
			this.btnClose.HoverImage = global::LORVEZA.Properties.Resources.bu05;
			this.btnClose.Image = global::LORVEZA.Properties.Resources.bu05_1;
			this.btnClose.IsSmall = false;
			this.btnClose.LeaveBackColor = System.Drawing.Color.Empty;
			this.btnClose.Location = new System.Drawing.Point(552, 26);
			this.btnClose.Name = "btnClose";
			this.btnClose.NormalImage = global::LORVEZA.Properties.Resources.bu05_1;
			this.btnClose.Size = new System.Drawing.Size(22, 23);
			this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnClose.TabIndex = 24;
			this.btnClose.TabStop = false;
			this.btnClose.ToolTipText = null;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnDel.action = 0;
			this.btnDel.BackColor = System.Drawing.Color.Transparent;
			this.btnDel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDel.DownImage = null;
			this.btnDel.flag = 0;
			this.btnDel.ForeColor = System.Drawing.Color.White;
			this.btnDel.HoverImage = global::LORVEZA.Properties.Resources.bu21_3;
			this.btnDel.id = 0;
			this.btnDel.IsSmall = false;
			this.btnDel.Location = new System.Drawing.Point(327, 148);
			this.btnDel.Name = "btnDel";
			this.btnDel.NormalImage = global::LORVEZA.Properties.Resources.bu20_3;
			this.btnDel.Size = new System.Drawing.Size(60, 20);
			this.btnDel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnDel.TabIndex = 11;
			this.btnDel.TabStop = false;
			this.btnDel.temptag = 0;
			this.btnDel.ToolTipText = "删除宏命令";
			this.btnDel.value = 0;
			this.btnDel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDel_MouseUp);
			this.btnCopy.action = 0;
			this.btnCopy.BackColor = System.Drawing.Color.Transparent;
			this.btnCopy.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCopy.DownImage = null;
			this.btnCopy.flag = 0;
			this.btnCopy.ForeColor = System.Drawing.Color.White;
			this.btnCopy.HoverImage = global::LORVEZA.Properties.Resources.bu21_2;
			this.btnCopy.id = 0;
			this.btnCopy.IsSmall = false;
			this.btnCopy.Location = new System.Drawing.Point(327, 122);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.NormalImage = global::LORVEZA.Properties.Resources.bu20_2;
			this.btnCopy.Size = new System.Drawing.Size(60, 20);
			this.btnCopy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnCopy.TabIndex = 10;
			this.btnCopy.TabStop = false;
			this.btnCopy.temptag = 0;
			this.btnCopy.ToolTipText = "复制宏命令";
			this.btnCopy.value = 0;
			this.btnCopy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCopy_MouseUp);
			this.btnNew.action = 0;
			this.btnNew.BackColor = System.Drawing.Color.Transparent;
			this.btnNew.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnNew.DownImage = null;
			this.btnNew.flag = 0;
			this.btnNew.ForeColor = System.Drawing.Color.White;
			this.btnNew.HoverImage = global::LORVEZA.Properties.Resources.bu21_1;
			this.btnNew.id = 0;
			this.btnNew.IsSmall = false;
			this.btnNew.Location = new System.Drawing.Point(327, 96);
			this.btnNew.Name = "btnNew";
			this.btnNew.NormalImage = global::LORVEZA.Properties.Resources.bu20_1;
			this.btnNew.Size = new System.Drawing.Size(60, 20);
			this.btnNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnNew.TabIndex = 9;
			this.btnNew.TabStop = false;
			this.btnNew.temptag = 0;
			this.btnNew.ToolTipText = "新增宏命令";
			this.btnNew.value = 0;
			this.btnNew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNew_MouseUp);
			this.btnImput.action = 0;
			this.btnImput.BackColor = System.Drawing.Color.Transparent;
			this.btnImput.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnImput.DownImage = null;
			this.btnImput.flag = 0;
			this.btnImput.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnImput.ForeColor = System.Drawing.Color.White;
			this.btnImput.HoverImage = (System.Drawing.Image)resources.GetObject("btnImput.HoverImage");
			this.btnImput.id = 0;
			this.btnImput.IsSmall = false;
			this.btnImput.Location = new System.Drawing.Point(327, 174);
			this.btnImput.Name = "btnImput";
			this.btnImput.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnImput.Size = new System.Drawing.Size(60, 20);
			this.btnImput.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnImput.TabIndex = 8;
			this.btnImput.TabStop = false;
			this.btnImput.temptag = 0;
			this.btnImput.Text = "导入";
			this.btnImput.ToolTipText = null;
			this.btnImput.value = 0;
			this.btnImput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnImput_MouseUp);
			this.btnOut.action = 0;
			this.btnOut.BackColor = System.Drawing.Color.Transparent;
			this.btnOut.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOut.DownImage = null;
			this.btnOut.flag = 0;
			this.btnOut.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnOut.ForeColor = System.Drawing.Color.White;
			this.btnOut.HoverImage = (System.Drawing.Image)resources.GetObject("btnOut.HoverImage");
			this.btnOut.id = 0;
			this.btnOut.IsSmall = false;
			this.btnOut.Location = new System.Drawing.Point(327, 200);
			this.btnOut.Name = "btnOut";
			this.btnOut.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnOut.Size = new System.Drawing.Size(60, 20);
			this.btnOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnOut.TabIndex = 7;
			this.btnOut.TabStop = false;
			this.btnOut.temptag = 0;
			this.btnOut.Text = "导出";
			this.btnOut.ToolTipText = null;
			this.btnOut.value = 0;
			this.btnOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOut_MouseUp);
			this.btnSave.action = 0;
			this.btnSave.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.DownImage = null;
			this.btnSave.flag = 0;
			this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnSave.ForeColor = System.Drawing.Color.White;
			this.btnSave.HoverImage = (System.Drawing.Image)resources.GetObject("btnSave.HoverImage");
			this.btnSave.id = 0;
			this.btnSave.IsSmall = false;
			this.btnSave.Location = new System.Drawing.Point(425, 381);
			this.btnSave.Name = "btnSave";
			this.btnSave.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnSave.Size = new System.Drawing.Size(60, 20);
			this.btnSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnSave.TabIndex = 6;
			this.btnSave.TabStop = false;
			this.btnSave.temptag = 0;
			this.btnSave.Text = "保存";
			this.btnSave.ToolTipText = null;
			this.btnSave.value = 0;
			this.btnSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSave_MouseUp);
			this.btnCloseEx.action = 0;
			this.btnCloseEx.BackColor = System.Drawing.Color.Transparent;
			this.btnCloseEx.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCloseEx.DownImage = null;
			this.btnCloseEx.flag = 0;
			this.btnCloseEx.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnCloseEx.ForeColor = System.Drawing.Color.White;
			this.btnCloseEx.HoverImage = (System.Drawing.Image)resources.GetObject("btnCloseEx.HoverImage");
			this.btnCloseEx.id = 0;
			this.btnCloseEx.IsSmall = false;
			this.btnCloseEx.Location = new System.Drawing.Point(488, 381);
			this.btnCloseEx.Name = "btnCloseEx";
			this.btnCloseEx.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnCloseEx.Size = new System.Drawing.Size(60, 20);
			this.btnCloseEx.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnCloseEx.TabIndex = 5;
			this.btnCloseEx.TabStop = false;
			this.btnCloseEx.temptag = 0;
			this.btnCloseEx.Text = "取消";
			this.btnCloseEx.ToolTipText = null;
			this.btnCloseEx.value = 0;
			this.btnCloseEx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCloseEx_MouseUp);
			this.btnClear.action = 0;
			this.btnClear.BackColor = System.Drawing.Color.Transparent;
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClear.DownImage = null;
			this.btnClear.flag = 0;
			this.btnClear.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnClear.ForeColor = System.Drawing.Color.White;
			this.btnClear.HoverImage = (System.Drawing.Image)resources.GetObject("btnClear.HoverImage");
			this.btnClear.id = 0;
			this.btnClear.IsSmall = false;
			this.btnClear.Location = new System.Drawing.Point(202, 377);
			this.btnClear.Name = "btnClear";
			this.btnClear.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnClear.Size = new System.Drawing.Size(60, 20);
			this.btnClear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnClear.TabIndex = 4;
			this.btnClear.TabStop = false;
			this.btnClear.temptag = 0;
			this.btnClear.Text = "删除";
			this.btnClear.ToolTipText = null;
			this.btnClear.value = 0;
			this.btnClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClear_MouseUp);
			this.btnStop.action = 0;
			this.btnStop.BackColor = System.Drawing.Color.Transparent;
			this.btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnStop.DownImage = null;
			this.btnStop.flag = 0;
			this.btnStop.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnStop.ForeColor = System.Drawing.Color.White;
			this.btnStop.HoverImage = (System.Drawing.Image)resources.GetObject("btnStop.HoverImage");
			this.btnStop.id = 0;
			this.btnStop.IsSmall = false;
			this.btnStop.Location = new System.Drawing.Point(203, 351);
			this.btnStop.Name = "btnStop";
			this.btnStop.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnStop.Size = new System.Drawing.Size(60, 20);
			this.btnStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnStop.TabIndex = 2;
			this.btnStop.TabStop = false;
			this.btnStop.temptag = 0;
			this.btnStop.Text = "停止";
			this.btnStop.ToolTipText = null;
			this.btnStop.value = 0;
			this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStop_MouseUp);
			this.btnInsert.action = 0;
			this.btnInsert.BackColor = System.Drawing.Color.Transparent;
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnInsert.DownImage = null;
			this.btnInsert.flag = 0;
			this.btnInsert.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnInsert.ForeColor = System.Drawing.Color.White;
			this.btnInsert.HoverImage = (System.Drawing.Image)resources.GetObject("btnInsert.HoverImage");
			this.btnInsert.id = 0;
			this.btnInsert.IsSmall = false;
			this.btnInsert.Location = new System.Drawing.Point(127, 351);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnInsert.Size = new System.Drawing.Size(60, 20);
			this.btnInsert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnInsert.TabIndex = 1;
			this.btnInsert.TabStop = false;
			this.btnInsert.temptag = 0;
			this.btnInsert.Text = "插入";
			this.btnInsert.ToolTipText = null;
			this.btnInsert.value = 0;
			this.btnInsert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnInsert_MouseUp);
			this.btnStart.action = 0;
			this.btnStart.BackColor = System.Drawing.Color.Transparent;
			this.btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnStart.DownImage = null;
			this.btnStart.flag = 0;
			this.btnStart.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.btnStart.ForeColor = System.Drawing.Color.White;
			this.btnStart.HoverImage = (System.Drawing.Image)resources.GetObject("btnStart.HoverImage");
			this.btnStart.id = 0;
			this.btnStart.IsSmall = false;
			this.btnStart.Location = new System.Drawing.Point(51, 351);
			this.btnStart.Name = "btnStart";
			this.btnStart.NormalImage = global::LORVEZA.Properties.Resources.hsz08;
			this.btnStart.Size = new System.Drawing.Size(60, 20);
			this.btnStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnStart.TabIndex = 0;
			this.btnStart.TabStop = false;
			this.btnStart.temptag = 0;
			this.btnStart.Text = "开始";
			this.btnStart.ToolTipText = null;
			this.btnStart.value = 0;
			this.btnStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStart_MouseUp);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackgroundImage = global::LORVEZA.Properties.Resources.hsz00;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			base.ClientSize = new System.Drawing.Size(597, 437);
			base.Controls.Add(this.btnMouseClick);
			base.Controls.Add(this.dSkinScrollBarMacroName);
			base.Controls.Add(this.dSkinScrollBar);
			base.Controls.Add(this.Cmdbyte);
			base.Controls.Add(this.btnMoveDown);
			base.Controls.Add(this.btnMoveUp);
			base.Controls.Add(this.myComboBoxtime);
			base.Controls.Add(this.labSpeed);
			base.Controls.Add(this.MyCheckDelay);
			base.Controls.Add(this.listMacroData);
			base.Controls.Add(this.listMacroName);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnDel);
			base.Controls.Add(this.btnCopy);
			base.Controls.Add(this.btnNew);
			base.Controls.Add(this.btnImput);
			base.Controls.Add(this.btnOut);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.btnCloseEx);
			base.Controls.Add(this.btnClear);
			base.Controls.Add(this.btnStop);
			base.Controls.Add(this.btnInsert);
			base.Controls.Add(this.btnStart);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "G91MacroEdit";
			base.ShowIcon = false;
			base.SkinBack = global::LORVEZA.Properties.Resources.hsz00;
			base.SkinMobile = false;
			base.SkinShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MouseEdit";
			base.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MouseEdit_FormClosing);
			this.Load += new System.EventHandler(this.MouseEdit_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseEdit_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.btnMouseClick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCloseEx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

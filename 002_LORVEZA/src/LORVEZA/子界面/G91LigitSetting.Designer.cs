namespace LORVEZA.子界面
{
    partial class G91LigitSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            RalreRio.TrackBarColorTable trackBarColorTable1 = new RalreRio.TrackBarColorTable();
            RalreRio.TrackBarColorTable trackBarColorTable2 = new RalreRio.TrackBarColorTable();
            RalreRio.TrackBarColorTable trackBarColorTable3 = new RalreRio.TrackBarColorTable();
            RalreRio.TrackBarColorTable trackBarColorTable4 = new RalreRio.TrackBarColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G91LigitSetting));
            this.panelsepu = new System.Windows.Forms.Panel();
            this.labR = new System.Windows.Forms.Label();
            this.labG = new System.Windows.Forms.Label();
            this.labB = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.textHID = new System.Windows.Forms.TextBox();
            this.panColoTempo = new System.Windows.Forms.Panel();
            this.mycolorTempo = new Common.MyComoBoxEx();
            this.myEffect = new Common.MyComoBoxEx();
            this.g91ProPanelEx2 = new Common.G91ProPanelEx();
            this.Color7 = new Common.ROGColorPicBox();
            this.Color6 = new Common.ROGColorPicBox();
            this.Color5 = new Common.ROGColorPicBox();
            this.Color3 = new Common.ROGColorPicBox();
            this.Color1 = new Common.ROGColorPicBox();
            this.Color2 = new Common.ROGColorPicBox();
            this.Color4 = new Common.ROGColorPicBox();
            this.PanColor = new Common.G91ProPanelEx();
            this.rogColorPicBox15 = new Common.ROGColorPicBox();
            this.rogColorPicBox11 = new Common.ROGColorPicBox();
            this.rogColorPicBox13 = new Common.ROGColorPicBox();
            this.rogColorPicBox12 = new Common.ROGColorPicBox();
            this.rogColorPicBox14 = new Common.ROGColorPicBox();
            this.rogColorPicBox10 = new Common.ROGColorPicBox();
            this.rogColorPicBox06 = new Common.ROGColorPicBox();
            this.rogColorPicBox08 = new Common.ROGColorPicBox();
            this.rogColorPicBox07 = new Common.ROGColorPicBox();
            this.rogColorPicBox09 = new Common.ROGColorPicBox();
            this.rogColorPicBox05 = new Common.ROGColorPicBox();
            this.rogColorPicBox01 = new Common.ROGColorPicBox();
            this.rogColorPicBox03 = new Common.ROGColorPicBox();
            this.rogColorPicBox02 = new Common.ROGColorPicBox();
            this.rogColorPicBox04 = new Common.ROGColorPicBox();
            this.trackB = new RalreRio.TrackBarEx_New();
            this.trackG = new RalreRio.TrackBarEx_New();
            this.trackR = new RalreRio.TrackBarEx_New();
            this.myBrightnessBar = new RalreRio.TrackBarEx();
            this.btnCanlen = new Common.ImageButton();
            this.btnApp = new Common.ImageButton();
            this.btnReset = new Common.ImageButton();
            this.btnClose = new Common.PictureBoxEx();
            this.picColor = new Common.ROGColorPicBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panColoTempo.SuspendLayout();
            this.g91ProPanelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Color7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color4)).BeginInit();
            this.PanColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myBrightnessBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanlen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).BeginInit();
            this.SuspendLayout();
            // 
            // panelsepu
            // 
            this.panelsepu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panelsepu.BackgroundImage = global::LORVEZA.Properties.Resources.色标;
            this.panelsepu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelsepu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelsepu.Location = new System.Drawing.Point(67, 242);
            this.panelsepu.Name = "panelsepu";
            this.panelsepu.Size = new System.Drawing.Size(252, 210);
            this.panelsepu.TabIndex = 176;
            this.panelsepu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelsepu_MouseDown);
            this.panelsepu.MouseLeave += new System.EventHandler(this.panelsepu_MouseLeave);
            this.panelsepu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelsepu_MouseMove);
            // 
            // labR
            // 
            this.labR.BackColor = System.Drawing.Color.Transparent;
            this.labR.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labR.ForeColor = System.Drawing.Color.White;
            this.labR.Location = new System.Drawing.Point(283, 478);
            this.labR.Name = "labR";
            this.labR.Size = new System.Drawing.Size(46, 13);
            this.labR.TabIndex = 177;
            this.labR.Text = "0";
            this.labR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labG
            // 
            this.labG.BackColor = System.Drawing.Color.Transparent;
            this.labG.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labG.ForeColor = System.Drawing.Color.White;
            this.labG.Location = new System.Drawing.Point(283, 503);
            this.labG.Name = "labG";
            this.labG.Size = new System.Drawing.Size(46, 13);
            this.labG.TabIndex = 178;
            this.labG.Text = "78";
            this.labG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labB
            // 
            this.labB.BackColor = System.Drawing.Color.Transparent;
            this.labB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labB.ForeColor = System.Drawing.Color.White;
            this.labB.Location = new System.Drawing.Point(283, 528);
            this.labB.Name = "labB";
            this.labB.Size = new System.Drawing.Size(46, 13);
            this.labB.TabIndex = 179;
            this.labB.Text = "255";
            this.labB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Red;
            this.picLogo.Image = global::LORVEZA.Properties.Resources.LOGO_G;
            this.picLogo.Location = new System.Drawing.Point(54, 52);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(278, 177);
            this.picLogo.TabIndex = 180;
            this.picLogo.TabStop = false;
            // 
            // textHID
            // 
            this.textHID.BackColor = System.Drawing.Color.Black;
            this.textHID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textHID.Location = new System.Drawing.Point(532, 38);
            this.textHID.Name = "textHID";
            this.textHID.Size = new System.Drawing.Size(100, 14);
            this.textHID.TabIndex = 264;
            this.textHID.Visible = false;
            // 
            // panColoTempo
            // 
            this.panColoTempo.BackColor = System.Drawing.Color.Transparent;
            this.panColoTempo.Controls.Add(this.mycolorTempo);
            this.panColoTempo.Location = new System.Drawing.Point(471, 136);
            this.panColoTempo.Name = "panColoTempo";
            this.panColoTempo.Size = new System.Drawing.Size(202, 41);
            this.panColoTempo.TabIndex = 279;
            // 
            // mycolorTempo
            // 
            this.mycolorTempo.BackColor = System.Drawing.Color.Transparent;
            this.mycolorTempo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mycolorTempo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mycolorTempo.ForeColor = System.Drawing.Color.White;
            this.mycolorTempo.FormattingEnabled = true;
            this.mycolorTempo.ItemHeight = 18;
            this.mycolorTempo.Items.AddRange(new object[] {
            "慢",
            "中",
            "快"});
            this.mycolorTempo.Location = new System.Drawing.Point(3, 8);
            this.mycolorTempo.Name = "mycolorTempo";
            this.mycolorTempo.Size = new System.Drawing.Size(192, 24);
            this.mycolorTempo.TabIndex = 278;
            this.mycolorTempo.SelectedIndexChanged += new System.EventHandler(this.mycolorTempo_SelectedIndexChanged);
            this.mycolorTempo.DropDownClosed += new System.EventHandler(this.myEffect_DropDownClosed);
            // 
            // myEffect
            // 
            this.myEffect.BackColor = System.Drawing.Color.Transparent;
            this.myEffect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.myEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myEffect.ForeColor = System.Drawing.Color.White;
            this.myEffect.FormattingEnabled = true;
            this.myEffect.ItemHeight = 18;
            this.myEffect.Items.AddRange(new object[] {
            "常亮",
            "呼吸",
            "自定义多色呼吸",
            "七彩循环",
            "关闭"});
            this.myEffect.Location = new System.Drawing.Point(474, 77);
            this.myEffect.Name = "myEffect";
            this.myEffect.Size = new System.Drawing.Size(192, 24);
            this.myEffect.TabIndex = 276;
            this.myEffect.SelectedIndexChanged += new System.EventHandler(this.myEffect_SelectedIndexChanged);
            this.myEffect.DropDownClosed += new System.EventHandler(this.myEffect_DropDownClosed);
            // 
            // g91ProPanelEx2
            // 
            this.g91ProPanelEx2.BackColor = System.Drawing.Color.Transparent;
            this.g91ProPanelEx2.Controls.Add(this.Color7);
            this.g91ProPanelEx2.Controls.Add(this.Color6);
            this.g91ProPanelEx2.Controls.Add(this.Color5);
            this.g91ProPanelEx2.Controls.Add(this.Color3);
            this.g91ProPanelEx2.Controls.Add(this.Color1);
            this.g91ProPanelEx2.Controls.Add(this.Color2);
            this.g91ProPanelEx2.Controls.Add(this.Color4);
            this.g91ProPanelEx2.Location = new System.Drawing.Point(372, 460);
            this.g91ProPanelEx2.Name = "g91ProPanelEx2";
            this.g91ProPanelEx2.Size = new System.Drawing.Size(282, 43);
            this.g91ProPanelEx2.TabIndex = 189;
            // 
            // Color7
            // 
            this.Color7.BackColor = System.Drawing.Color.Transparent;
            this.Color7.CurrentColor = false;
            this.Color7.Location = new System.Drawing.Point(243, 6);
            this.Color7.Name = "Color7";
            this.Color7.Size = new System.Drawing.Size(30, 30);
            this.Color7.TabIndex = 275;
            this.Color7.TabStop = false;
            this.Color7.Tag = "6";
            this.Color7.UserColor = System.Drawing.Color.SeaGreen;
            this.Color7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color6
            // 
            this.Color6.BackColor = System.Drawing.Color.Transparent;
            this.Color6.CurrentColor = false;
            this.Color6.Location = new System.Drawing.Point(204, 6);
            this.Color6.Name = "Color6";
            this.Color6.Size = new System.Drawing.Size(30, 30);
            this.Color6.TabIndex = 275;
            this.Color6.TabStop = false;
            this.Color6.Tag = "5";
            this.Color6.UserColor = System.Drawing.Color.MediumAquamarine;
            this.Color6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color5
            // 
            this.Color5.BackColor = System.Drawing.Color.Transparent;
            this.Color5.CurrentColor = false;
            this.Color5.Location = new System.Drawing.Point(165, 6);
            this.Color5.Name = "Color5";
            this.Color5.Size = new System.Drawing.Size(30, 30);
            this.Color5.TabIndex = 278;
            this.Color5.TabStop = false;
            this.Color5.Tag = "4";
            this.Color5.UserColor = System.Drawing.Color.Blue;
            this.Color5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color3
            // 
            this.Color3.BackColor = System.Drawing.Color.Transparent;
            this.Color3.CurrentColor = false;
            this.Color3.Location = new System.Drawing.Point(87, 6);
            this.Color3.Name = "Color3";
            this.Color3.Size = new System.Drawing.Size(30, 30);
            this.Color3.TabIndex = 275;
            this.Color3.TabStop = false;
            this.Color3.Tag = "2";
            this.Color3.UserColor = System.Drawing.Color.Orchid;
            this.Color3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color1
            // 
            this.Color1.BackColor = System.Drawing.Color.Transparent;
            this.Color1.CurrentColor = false;
            this.Color1.Location = new System.Drawing.Point(9, 6);
            this.Color1.Name = "Color1";
            this.Color1.Size = new System.Drawing.Size(30, 30);
            this.Color1.TabIndex = 275;
            this.Color1.TabStop = false;
            this.Color1.Tag = "0";
            this.Color1.UserColor = System.Drawing.Color.Red;
            this.Color1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color2
            // 
            this.Color2.BackColor = System.Drawing.Color.Transparent;
            this.Color2.CurrentColor = false;
            this.Color2.Location = new System.Drawing.Point(48, 6);
            this.Color2.Name = "Color2";
            this.Color2.Size = new System.Drawing.Size(30, 30);
            this.Color2.TabIndex = 276;
            this.Color2.TabStop = false;
            this.Color2.Tag = "1";
            this.Color2.UserColor = System.Drawing.Color.DeepPink;
            this.Color2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // Color4
            // 
            this.Color4.BackColor = System.Drawing.Color.Transparent;
            this.Color4.CurrentColor = false;
            this.Color4.Location = new System.Drawing.Point(126, 6);
            this.Color4.Name = "Color4";
            this.Color4.Size = new System.Drawing.Size(30, 30);
            this.Color4.TabIndex = 277;
            this.Color4.TabStop = false;
            this.Color4.Tag = "3";
            this.Color4.UserColor = System.Drawing.Color.DarkOrchid;
            this.Color4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.color_MouseDown);
            // 
            // PanColor
            // 
            this.PanColor.BackColor = System.Drawing.Color.Transparent;
            this.PanColor.Controls.Add(this.rogColorPicBox15);
            this.PanColor.Controls.Add(this.rogColorPicBox11);
            this.PanColor.Controls.Add(this.rogColorPicBox13);
            this.PanColor.Controls.Add(this.rogColorPicBox12);
            this.PanColor.Controls.Add(this.rogColorPicBox14);
            this.PanColor.Controls.Add(this.rogColorPicBox10);
            this.PanColor.Controls.Add(this.rogColorPicBox06);
            this.PanColor.Controls.Add(this.rogColorPicBox08);
            this.PanColor.Controls.Add(this.rogColorPicBox07);
            this.PanColor.Controls.Add(this.rogColorPicBox09);
            this.PanColor.Controls.Add(this.rogColorPicBox05);
            this.PanColor.Controls.Add(this.rogColorPicBox01);
            this.PanColor.Controls.Add(this.rogColorPicBox03);
            this.PanColor.Controls.Add(this.rogColorPicBox02);
            this.PanColor.Controls.Add(this.rogColorPicBox04);
            this.PanColor.Location = new System.Drawing.Point(450, 291);
            this.PanColor.Name = "PanColor";
            this.PanColor.Size = new System.Drawing.Size(214, 129);
            this.PanColor.TabIndex = 188;
            // 
            // rogColorPicBox15
            // 
            this.rogColorPicBox15.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox15.CurrentColor = false;
            this.rogColorPicBox15.Location = new System.Drawing.Point(174, 88);
            this.rogColorPicBox15.Name = "rogColorPicBox15";
            this.rogColorPicBox15.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox15.TabIndex = 274;
            this.rogColorPicBox15.TabStop = false;
            this.rogColorPicBox15.Tag = "14";
            this.rogColorPicBox15.UserColor = System.Drawing.Color.IndianRed;
            this.rogColorPicBox15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox11
            // 
            this.rogColorPicBox11.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox11.CurrentColor = false;
            this.rogColorPicBox11.Location = new System.Drawing.Point(10, 88);
            this.rogColorPicBox11.Name = "rogColorPicBox11";
            this.rogColorPicBox11.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox11.TabIndex = 270;
            this.rogColorPicBox11.TabStop = false;
            this.rogColorPicBox11.Tag = "10";
            this.rogColorPicBox11.UserColor = System.Drawing.Color.Gold;
            this.rogColorPicBox11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox13
            // 
            this.rogColorPicBox13.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox13.CurrentColor = false;
            this.rogColorPicBox13.Location = new System.Drawing.Point(90, 88);
            this.rogColorPicBox13.Name = "rogColorPicBox13";
            this.rogColorPicBox13.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox13.TabIndex = 271;
            this.rogColorPicBox13.TabStop = false;
            this.rogColorPicBox13.Tag = "12";
            this.rogColorPicBox13.UserColor = System.Drawing.Color.LemonChiffon;
            this.rogColorPicBox13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox12
            // 
            this.rogColorPicBox12.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox12.CurrentColor = false;
            this.rogColorPicBox12.Location = new System.Drawing.Point(48, 88);
            this.rogColorPicBox12.Name = "rogColorPicBox12";
            this.rogColorPicBox12.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox12.TabIndex = 272;
            this.rogColorPicBox12.TabStop = false;
            this.rogColorPicBox12.Tag = "11";
            this.rogColorPicBox12.UserColor = System.Drawing.Color.Khaki;
            this.rogColorPicBox12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox14
            // 
            this.rogColorPicBox14.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox14.CurrentColor = false;
            this.rogColorPicBox14.Location = new System.Drawing.Point(132, 88);
            this.rogColorPicBox14.Name = "rogColorPicBox14";
            this.rogColorPicBox14.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox14.TabIndex = 273;
            this.rogColorPicBox14.TabStop = false;
            this.rogColorPicBox14.Tag = "13";
            this.rogColorPicBox14.UserColor = System.Drawing.Color.Brown;
            this.rogColorPicBox14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox10
            // 
            this.rogColorPicBox10.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox10.CurrentColor = false;
            this.rogColorPicBox10.Location = new System.Drawing.Point(174, 47);
            this.rogColorPicBox10.Name = "rogColorPicBox10";
            this.rogColorPicBox10.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox10.TabIndex = 269;
            this.rogColorPicBox10.TabStop = false;
            this.rogColorPicBox10.Tag = "9";
            this.rogColorPicBox10.UserColor = System.Drawing.Color.DarkSeaGreen;
            this.rogColorPicBox10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox06
            // 
            this.rogColorPicBox06.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox06.CurrentColor = false;
            this.rogColorPicBox06.Location = new System.Drawing.Point(10, 47);
            this.rogColorPicBox06.Name = "rogColorPicBox06";
            this.rogColorPicBox06.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox06.TabIndex = 265;
            this.rogColorPicBox06.TabStop = false;
            this.rogColorPicBox06.Tag = "5";
            this.rogColorPicBox06.UserColor = System.Drawing.Color.DodgerBlue;
            this.rogColorPicBox06.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox08
            // 
            this.rogColorPicBox08.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox08.CurrentColor = false;
            this.rogColorPicBox08.Location = new System.Drawing.Point(90, 47);
            this.rogColorPicBox08.Name = "rogColorPicBox08";
            this.rogColorPicBox08.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox08.TabIndex = 266;
            this.rogColorPicBox08.TabStop = false;
            this.rogColorPicBox08.Tag = "7";
            this.rogColorPicBox08.UserColor = System.Drawing.Color.SeaGreen;
            this.rogColorPicBox08.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox07
            // 
            this.rogColorPicBox07.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox07.CurrentColor = false;
            this.rogColorPicBox07.Location = new System.Drawing.Point(48, 47);
            this.rogColorPicBox07.Name = "rogColorPicBox07";
            this.rogColorPicBox07.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox07.TabIndex = 267;
            this.rogColorPicBox07.TabStop = false;
            this.rogColorPicBox07.Tag = "6";
            this.rogColorPicBox07.UserColor = System.Drawing.Color.MediumAquamarine;
            this.rogColorPicBox07.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox09
            // 
            this.rogColorPicBox09.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox09.CurrentColor = false;
            this.rogColorPicBox09.Location = new System.Drawing.Point(132, 47);
            this.rogColorPicBox09.Name = "rogColorPicBox09";
            this.rogColorPicBox09.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox09.TabIndex = 268;
            this.rogColorPicBox09.TabStop = false;
            this.rogColorPicBox09.Tag = "8";
            this.rogColorPicBox09.UserColor = System.Drawing.Color.YellowGreen;
            this.rogColorPicBox09.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox05
            // 
            this.rogColorPicBox05.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox05.CurrentColor = false;
            this.rogColorPicBox05.Location = new System.Drawing.Point(174, 7);
            this.rogColorPicBox05.Name = "rogColorPicBox05";
            this.rogColorPicBox05.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox05.TabIndex = 264;
            this.rogColorPicBox05.TabStop = false;
            this.rogColorPicBox05.Tag = "4";
            this.rogColorPicBox05.UserColor = System.Drawing.Color.Blue;
            this.rogColorPicBox05.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox01
            // 
            this.rogColorPicBox01.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox01.CurrentColor = false;
            this.rogColorPicBox01.Location = new System.Drawing.Point(10, 7);
            this.rogColorPicBox01.Name = "rogColorPicBox01";
            this.rogColorPicBox01.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox01.TabIndex = 260;
            this.rogColorPicBox01.TabStop = false;
            this.rogColorPicBox01.Tag = "0";
            this.rogColorPicBox01.UserColor = System.Drawing.Color.Red;
            this.rogColorPicBox01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox03
            // 
            this.rogColorPicBox03.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox03.CurrentColor = false;
            this.rogColorPicBox03.Location = new System.Drawing.Point(90, 7);
            this.rogColorPicBox03.Name = "rogColorPicBox03";
            this.rogColorPicBox03.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox03.TabIndex = 261;
            this.rogColorPicBox03.TabStop = false;
            this.rogColorPicBox03.Tag = "2";
            this.rogColorPicBox03.UserColor = System.Drawing.Color.Orchid;
            this.rogColorPicBox03.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox02
            // 
            this.rogColorPicBox02.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox02.CurrentColor = false;
            this.rogColorPicBox02.Location = new System.Drawing.Point(48, 7);
            this.rogColorPicBox02.Name = "rogColorPicBox02";
            this.rogColorPicBox02.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox02.TabIndex = 262;
            this.rogColorPicBox02.TabStop = false;
            this.rogColorPicBox02.Tag = "1";
            this.rogColorPicBox02.UserColor = System.Drawing.Color.DeepPink;
            this.rogColorPicBox02.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // rogColorPicBox04
            // 
            this.rogColorPicBox04.BackColor = System.Drawing.Color.Transparent;
            this.rogColorPicBox04.CurrentColor = false;
            this.rogColorPicBox04.Location = new System.Drawing.Point(132, 7);
            this.rogColorPicBox04.Name = "rogColorPicBox04";
            this.rogColorPicBox04.Size = new System.Drawing.Size(30, 30);
            this.rogColorPicBox04.TabIndex = 263;
            this.rogColorPicBox04.TabStop = false;
            this.rogColorPicBox04.Tag = "3";
            this.rogColorPicBox04.UserColor = System.Drawing.Color.DarkOrchid;
            this.rogColorPicBox04.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawColor_MouseDown);
            // 
            // trackB
            // 
            this.trackB.BackColor = System.Drawing.Color.Transparent;
            this.trackB.BarImage = global::LORVEZA.Properties.Resources._3;
            this.trackB.ColorTable = trackBarColorTable1;
            this.trackB.Location = new System.Drawing.Point(64, 526);
            this.trackB.Maximum = 255;
            this.trackB.Name = "trackB";
            this.trackB.Size = new System.Drawing.Size(213, 45);
            this.trackB.TabIndex = 187;
            this.trackB.Tag = "2";
            this.trackB.TickImage = global::LORVEZA.Properties.Resources.Tick_blue;
            this.trackB.Scroll += new System.EventHandler(this.trackR_Scroll);
            // 
            // trackG
            // 
            this.trackG.BackColor = System.Drawing.Color.Transparent;
            this.trackG.BarImage = global::LORVEZA.Properties.Resources._2;
            this.trackG.ColorTable = trackBarColorTable2;
            this.trackG.Location = new System.Drawing.Point(64, 501);
            this.trackG.Maximum = 255;
            this.trackG.Name = "trackG";
            this.trackG.Size = new System.Drawing.Size(213, 45);
            this.trackG.TabIndex = 186;
            this.trackG.Tag = "1";
            this.trackG.TickImage = global::LORVEZA.Properties.Resources.Tick_green;
            this.trackG.Scroll += new System.EventHandler(this.trackR_Scroll);
            // 
            // trackR
            // 
            this.trackR.BackColor = System.Drawing.Color.Transparent;
            this.trackR.BarImage = global::LORVEZA.Properties.Resources._1;
            this.trackR.ColorTable = trackBarColorTable3;
            this.trackR.LargeChange = 1;
            this.trackR.Location = new System.Drawing.Point(64, 478);
            this.trackR.Maximum = 255;
            this.trackR.Name = "trackR";
            this.trackR.Size = new System.Drawing.Size(213, 45);
            this.trackR.TabIndex = 185;
            this.trackR.Tag = "0";
            this.trackR.TickImage = global::LORVEZA.Properties.Resources.Tick_red;
            this.trackR.Scroll += new System.EventHandler(this.trackR_Scroll);
            // 
            // myBrightnessBar
            // 
            this.myBrightnessBar.AutoSize = false;
            this.myBrightnessBar.BackColor = System.Drawing.Color.Transparent;
            this.myBrightnessBar.ColorTable = trackBarColorTable4;
            this.myBrightnessBar.LargeChange = 1;
            this.myBrightnessBar.Location = new System.Drawing.Point(473, 213);
            this.myBrightnessBar.Maximum = 3;
            this.myBrightnessBar.Minimum = 1;
            this.myBrightnessBar.Name = "myBrightnessBar";
            this.myBrightnessBar.Size = new System.Drawing.Size(197, 18);
            this.myBrightnessBar.TabIndex = 184;
            this.myBrightnessBar.Value = 1;
            // 
            // btnCanlen
            // 
            this.btnCanlen.action = 0;
            this.btnCanlen.BackColor = System.Drawing.Color.Transparent;
            this.btnCanlen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCanlen.DownImage = null;
            this.btnCanlen.flag = 0;
            this.btnCanlen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCanlen.ForeColor = System.Drawing.Color.White;
            this.btnCanlen.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnCanlen.HoverImage")));
            this.btnCanlen.id = 0;
            this.btnCanlen.IsSmall = true;
            this.btnCanlen.Location = new System.Drawing.Point(577, 538);
            this.btnCanlen.Name = "btnCanlen";
            this.btnCanlen.NormalImage = global::LORVEZA.Properties.Resources.qtsz02;
            this.btnCanlen.Size = new System.Drawing.Size(99, 32);
            this.btnCanlen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnCanlen.TabIndex = 100;
            this.btnCanlen.TabStop = false;
            this.btnCanlen.temptag = ((byte)(0));
            this.btnCanlen.Text = "取消";
            this.btnCanlen.ToolTipText = null;
            this.btnCanlen.value = 0;
            this.btnCanlen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCanlen_MouseDown);
            // 
            // btnApp
            // 
            this.btnApp.action = 0;
            this.btnApp.BackColor = System.Drawing.Color.Transparent;
            this.btnApp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApp.DownImage = null;
            this.btnApp.flag = 0;
            this.btnApp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnApp.ForeColor = System.Drawing.Color.White;
            this.btnApp.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnApp.HoverImage")));
            this.btnApp.id = 0;
            this.btnApp.IsSmall = true;
            this.btnApp.Location = new System.Drawing.Point(497, 538);
            this.btnApp.Name = "btnApp";
            this.btnApp.NormalImage = global::LORVEZA.Properties.Resources.qtsz02;
            this.btnApp.Size = new System.Drawing.Size(99, 32);
            this.btnApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnApp.TabIndex = 99;
            this.btnApp.TabStop = false;
            this.btnApp.temptag = ((byte)(0));
            this.btnApp.Text = "应用";
            this.btnApp.ToolTipText = null;
            this.btnApp.value = 0;
            this.btnApp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnApp_MouseDown);
            // 
            // btnReset
            // 
            this.btnReset.action = 0;
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReset.DownImage = null;
            this.btnReset.flag = 0;
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReset.ForeColor = System.Drawing.Color.White;
            this.btnReset.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnReset.HoverImage")));
            this.btnReset.id = 0;
            this.btnReset.IsSmall = true;
            this.btnReset.Location = new System.Drawing.Point(415, 539);
            this.btnReset.Name = "btnReset";
            this.btnReset.NormalImage = global::LORVEZA.Properties.Resources.qtsz02;
            this.btnReset.Size = new System.Drawing.Size(99, 32);
            this.btnReset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnReset.TabIndex = 98;
            this.btnReset.TabStop = false;
            this.btnReset.temptag = ((byte)(0));
            this.btnReset.Text = "重置";
            this.btnReset.ToolTipText = null;
            this.btnReset.value = 0;
            this.btnReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnReset_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DownImage = null;
            this.btnClose.HoverBackColor = System.Drawing.Color.Empty;
            this.btnClose.HoverImage = global::LORVEZA.Properties.Resources.bu05;
            this.btnClose.Image = global::LORVEZA.Properties.Resources.bu05_1;
            this.btnClose.IsSmall = false;
            this.btnClose.LeaveBackColor = System.Drawing.Color.Empty;
            this.btnClose.Location = new System.Drawing.Point(658, 29);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = global::LORVEZA.Properties.Resources.bu05_1;
            this.btnClose.Size = new System.Drawing.Size(22, 23);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 97;
            this.btnClose.TabStop = false;
            this.btnClose.ToolTipText = null;
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
            // 
            // picColor
            // 
            this.picColor.BackColor = System.Drawing.Color.Transparent;
            this.picColor.CurrentColor = false;
            this.picColor.Location = new System.Drawing.Point(374, 298);
            this.picColor.Name = "picColor";
            this.picColor.Size = new System.Drawing.Size(30, 30);
            this.picColor.TabIndex = 279;
            this.picColor.TabStop = false;
            this.picColor.Tag = "0";
            this.picColor.UserColor = System.Drawing.Color.Red;
            // 
            // timer
            // 
            this.timer.Interval = 6000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // G91LigitSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 575);
            this.Controls.Add(this.picColor);
            this.Controls.Add(this.panColoTempo);
            this.Controls.Add(this.myEffect);
            this.Controls.Add(this.textHID);
            this.Controls.Add(this.g91ProPanelEx2);
            this.Controls.Add(this.PanColor);
            this.Controls.Add(this.trackB);
            this.Controls.Add(this.trackG);
            this.Controls.Add(this.trackR);
            this.Controls.Add(this.myBrightnessBar);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.labB);
            this.Controls.Add(this.labG);
            this.Controls.Add(this.labR);
            this.Controls.Add(this.panelsepu);
            this.Controls.Add(this.btnCanlen);
            this.Controls.Add(this.btnApp);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnClose);
            this.Name = "G91LigitSetting";
            this.SkinBack = global::LORVEZA.Properties.Resources.LED;
            this.SkinShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "G91LigitSetting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.G91LigitSetting_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panColoTempo.ResumeLayout(false);
            this.g91ProPanelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Color7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Color4)).EndInit();
            this.PanColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rogColorPicBox04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myBrightnessBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanlen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Common.PictureBoxEx btnClose;
        private Common.ImageButton btnReset;
        private Common.ImageButton btnApp;
        private Common.ImageButton btnCanlen;
        private System.Windows.Forms.Panel panelsepu;
        private System.Windows.Forms.Label labR;
        private System.Windows.Forms.Label labG;
        private System.Windows.Forms.Label labB;
        private System.Windows.Forms.PictureBox picLogo;
        private RalreRio.TrackBarEx myBrightnessBar;
        private RalreRio.TrackBarEx_New trackR;
        private RalreRio.TrackBarEx_New trackG;
        private RalreRio.TrackBarEx_New trackB;
        private Common.G91ProPanelEx PanColor;
        private Common.ROGColorPicBox rogColorPicBox15;
        private Common.ROGColorPicBox rogColorPicBox11;
        private Common.ROGColorPicBox rogColorPicBox13;
        private Common.ROGColorPicBox rogColorPicBox12;
        private Common.ROGColorPicBox rogColorPicBox14;
        private Common.ROGColorPicBox rogColorPicBox10;
        private Common.ROGColorPicBox rogColorPicBox06;
        private Common.ROGColorPicBox rogColorPicBox08;
        private Common.ROGColorPicBox rogColorPicBox07;
        private Common.ROGColorPicBox rogColorPicBox09;
        private Common.ROGColorPicBox rogColorPicBox05;
        private Common.ROGColorPicBox rogColorPicBox01;
        private Common.ROGColorPicBox rogColorPicBox03;
        private Common.ROGColorPicBox rogColorPicBox02;
        private Common.ROGColorPicBox rogColorPicBox04;
        private Common.G91ProPanelEx g91ProPanelEx2;
        private Common.ROGColorPicBox Color7;
        private Common.ROGColorPicBox Color6;
        private Common.ROGColorPicBox Color5;
        private Common.ROGColorPicBox Color3;
        private Common.ROGColorPicBox Color1;
        private Common.ROGColorPicBox Color2;
        private Common.ROGColorPicBox Color4;
        private System.Windows.Forms.TextBox textHID;
        private Common.MyComoBoxEx myEffect;
        private Common.MyComoBoxEx mycolorTempo;
        private System.Windows.Forms.Panel panColoTempo;
        private Common.ROGColorPicBox picColor;
        private System.Windows.Forms.Timer timer;
    }
}

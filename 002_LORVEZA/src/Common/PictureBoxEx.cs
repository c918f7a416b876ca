using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 自定义PictureBox控件，目的是方便感知鼠标经过，离开事件
    /// 怎么使用： 
    /// 引用本文件，控件发生变化
    /// 在Design模式可用
    /// 添加  NormalImage，HoverImage，ToolTipText 属性
    /// 也有DownImage等属性,用户可根据需要自行修改和扩展
    /// 当鼠标经过，控件变亮表示
    /// </summary>
    public class PictureBoxEx : PictureBox
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PictureBoxEx()
        {

        }

        private System.Drawing.Image _HoverImage;
        private System.Drawing.Image _DownImage;
        private System.Drawing.Image _NormalImage;


        /// <summary>
        /// Image to show when the button is hovered over.
        /// </summary>
        [Category("Appearance"), Description("Image to show when the button is hovered over.")]
        public System.Drawing.Image HoverImage
        {
            get { return _HoverImage; }
            set
            {
                _HoverImage = value;
            }
        }

        /// <summary>
        /// Image to show when the button is depressed.
        /// </summary>
        [Category("Appearance"), Description("Image to show when the button is depressed.")]
        public System.Drawing.Image DownImage
        {
            get { return _DownImage; }
            set
            {
                _DownImage = value;
            }
        }

        /// <summary>
        /// Image to show when the button is not in any other state.
        /// </summary>
        [Category("Appearance"), Description("Image to show when the button is not in any other state.")]
        public System.Drawing.Image NormalImage
        {
            get { return _NormalImage; }
            set
            {
                // Also shows the image at once. Exceptions from assigning Image are ignored.
                _NormalImage = value;
                try
                {
                    this.Image = value;
                }
                catch (System.Exception ex)
                {

                }
            }
        }





        /// <summary>
        /// 当鼠标移入后的背景颜色
        /// </summary>
        public Color HoverBackColor
        {
            get;
            set;
        }

        /// <summary>
        /// 当鼠标移除后的背景颜色
        /// </summary>
        public Color LeaveBackColor
        {
            get;
            set;
        }

        public bool IsSmall
        {
            get;
            set;
        }

        /// <summary>
        /// Each control owns its own ToolTip.
        /// </summary>
        ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// 当鼠标放在控件可见处的提示文本
        /// </summary>
        [Description("当鼠标放在控件可见处的提示文本")]
        public string ToolTipText
        {
            get;
            set;
        }





        /// <summary>
        /// 鼠标进入图片区域重写函数
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            // A null ToolTipText is not string.Empty, so it still triggers the tooltip and hover
            // image. Without a HoverImage the picture stays as it is.
            if (ToolTipText != string.Empty)
            {
                // Deactivating before re-showing makes the new text take effect.
                HideToolTip();
                ShowTooTip(ToolTipText);

                if (_HoverImage != null) this.Image = _HoverImage;
            }

            // Color.Empty, the default, leaves BackColor unchanged.
            if (this.HoverBackColor != Color.Empty)
            {
                this.BackColor = HoverBackColor;
            }

            base.OnMouseEnter(e);
        }



        /// <summary>
        /// 显示不停顿的tip
        /// </summary>
        private void ShowTooTip(string toolTipText)
        {
            _toolTip.Active = true;
            // ShowAlways displays the tip even when the form is inactive.
            _toolTip.ShowAlways = true;
            _toolTip.SetToolTip(this, toolTipText);
        }

        /// <summary>
        /// 隐藏工具条
        /// </summary>
        private void HideToolTip()
        {
            this._toolTip.Active = false;
        }




        /// <summary>
        /// 鼠标离开图片区域重写函数
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Always restores NormalImage, even when hovering did not change the image. A null
            // NormalImage clears it.
            this.Image = _NormalImage;

            if (this.LeaveBackColor != Color.Empty)
            {
                this.BackColor = LeaveBackColor;
            }

            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }


    }


}

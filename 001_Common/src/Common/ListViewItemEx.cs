/*
 * Holds display and event data for a list item as a Windows Forms control. Each property only
 * reads and writes its own private field, and the class adds no painting, layout or event code of
 * its own. Whatever draws or reacts to the item must read these values itself. Setting a property
 * stores the value and does nothing else.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Common
{
    public class ListViewItemEx : System.Windows.Forms.Control
    {
        #region 变量
        private int _EventType = 0;
        private int _Time=0 ;
        private Byte _KeyValue = 0;
        private int _X = 0;
        /// <summary>
        /// Iamge and ItemImage are backed by separate fields, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private System.Drawing.Image _iamge = null;
        private System.Drawing.Color _color = Color.Empty;
        /// <summary>
        /// Num and Description start as null, while Title starts as an empty string.
        /// </summary>
        private string _Num;
        private int _Y = 0;
        private string _Title = string.Empty;
        private string _Description;
        private Image _Image = null;
        #endregion
        #region 属性

        public System.Drawing.Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public System.Drawing.Image Iamge
        {
            get
            {
                return _iamge;
            }
            set
            {
                _iamge = value;
            }
        }


        public string Num
        {
            get
            {
                return _Num;
            }
            set
            {
                _Num = value;
            }
        }

        public int X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }

        public int Y
        {
            get
            {
                return _Y;
            }
            set
            {
                this ._Y = value;
            }
        }

        public byte KeyValue
        {
            get
            {
                return _KeyValue;
            }
            set
            {
                _KeyValue = value;
            }
        }

        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }


        public int EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }


        public string Title
        {
            get
            {
                return _Title;
            }
            // Calling ToString on the incoming value means assigning null throws a
            // NullReferenceException rather than storing null; the Description setter behaves the
            // same way.
            set
            {
                _Title = value.ToString();
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value.ToString();
            }
        }

        public Image ItemImage
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }

        #endregion

        /// <summary>
        /// The constructor adds nothing, so every field keeps its declared default until set, for
        /// example Color stays Color.Empty.
        /// </summary>
        public ListViewItemEx()
        {
        }
    }
}

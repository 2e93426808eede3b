/*
 * Builds a form that places an icon in the notification area with a one-item context menu. The
 * icon's single click, double click and balloon click each change the form's window state, and a
 * click on the form shows the balloon. The icon, menu and menu item are created as field
 * initialisers, so they already exist when the constructor calls the two setup methods. Choosing
 * Close hides the icon and ends the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GWSArchiver
{
    /*  InitiarizeNotifyとコンテキストメニューの初期化処理  **/
    /// <summary>Form、NotifyIcon、ContextMenuStripの３コンポーネントを作る</summary>
    public class HiddenForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The icon and menu are released directly here rather than through components, and only
        /// when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                //通知領域のアイコンとメニューの後始末
                notifyIcon1.Dispose();
                contextMenuStrip1.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
        //ContextMenuStripのコンポーネントを作る
        private ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
        //contextMenuStrip1上のメニューのコンポーネントを作る
        private ToolStripMenuItem closeToolStripMenuItem = new ToolStripMenuItem();
        //NotifyIconのコンポーネントを作る
        private NotifyIcon notifyIcon1 = new NotifyIcon();

        public HiddenForm() //フォームが起動したときに呼ばれるメソッド
        {
            InitializeComponent();
            //ContextMenuStrip初期化メソッド
            InitializeContextMenuStrip();
            //NotifyIcon初期化メソッド
            InitializeNotifyIcon();

            // Clicking the form's own surface shows the balloon whose title, text and icon are set
            // in InitializeNotifyIcon.
            this.Click += new EventHandler(HiddenForm_Click);
        }
        //フォームをクリックするたびにバルーンウィンドウを表示する
        private void HiddenForm_Click(object sender, EventArgs e)
        {
            // The argument is a timeout in milliseconds, and Windows limits how short a balloon's
            // display can be, so it stays up longer than 10 ms.
            notifyIcon1.ShowBalloonTip(10);
        }

        /// <summary>NotifyIcon初期化メソッド</summary>
        private void InitializeNotifyIcon()
        {
            // Right-clicking the icon shows this menu, the same contextMenuStrip1 instance that
            // InitializeContextMenuStrip fills with the Close item.
            notifyIcon1.ContextMenuStrip = contextMenuStrip1;
            notifyIcon1.Click += new EventHandler(notifyIcon1_Click);
            notifyIcon1.DoubleClick += new EventHandler(notifyIcon1_DoubleClick);
            notifyIcon1.BalloonTipClicked += new EventHandler(notifyIcon1_BalloonTipClicked);
            // notifyIcon1
            //アイコンを通知領域に表示
            notifyIcon1.Visible = true;
            //表示するアイコンの指定
            notifyIcon1.Icon = System.Drawing.SystemIcons.WinLogo;
            //通知領域上にアイコンを置いてマウスオーバーした際のテキスト
            notifyIcon1.Text = "アプリケーション";
            //BalloonTipに表示するアイコンの指定
            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
            //吹き出しに表示されるテキストを指定
            notifyIcon1.BalloonTipText = "このアプリケーションのフォームをクリックしました";
            //吹き出しにタイトルを指定
            notifyIcon1.BalloonTipTitle = "NotifyIconテスト";
        }
        //NotifyIconのバルーンウィンドウがクリックされたときに呼ばれるメソッド
        void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            // Clicking the balloon minimizes the form; a later single click on the icon restores
            // it to Normal.
            this.WindowState = FormWindowState.Minimized;
        }
        //NotifyIconがダブルクリックされたときに呼ばれるメソッド
        void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // A double click always maximizes the form, whatever state it is in.
            this.WindowState = FormWindowState.Maximized;
        }
        //NotifyIconがクリックされたときに呼ばれるメソッド
        void notifyIcon1_Click(object sender, EventArgs e)
        {
            // A single click only restores a minimized form; a Normal or Maximized form is left as
            // it is.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
        }


        /// <summary>ContextMenuStrip初期化メソッド</summary>
        private void InitializeContextMenuStrip()
        {
            //contextMenuStrip1はToolStripMenuItemの「closeToolStripMenuItem」を持っている。
            contextMenuStrip1.Items.Add(closeToolStripMenuItem);
            //closeToolStripMenuItemの表示テキストを指定
            closeToolStripMenuItem.Text = "Close";
            //closeToolStripMenuItemがクリックされたときのイベント
            closeToolStripMenuItem.Click += new EventHandler(closeToolStripMenuItem_Click);
        }
        //closeToolStripMenuItemがクリックされたときに呼ばれるメソッド
        void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 終了するとノーティファイアイコンは残ったままになるので後始末をしておく
            notifyIcon1.Visible = false;
            Application.Exit();
        }
    }
}

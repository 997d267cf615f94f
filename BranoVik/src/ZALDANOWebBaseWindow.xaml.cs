/*
 * Hosts a web page in a WPF window and links it both ways with the host program and an attached
 * device. On load it navigates to its URL with a random query value, installs a ZALDANOOprateBasic
 * as the page's scripting object and silences browser dialogs. Device bytes are converted with
 * byteToHexStr, AES-encrypted with the class key and delivered to page script on the UI thread,
 * while the page sends commands back through the bridge. CloseForHandle reports a PayTypeResult to
 * the handler from setHandleFunc, and isUnload stops device data once the window is unloaded or
 * closed.
 */
using System;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Reflection;
using DataType;
using Log;
using ZALDANOSerialManage;
using DraleRix;
using ZALDANONetWork;

namespace BranoVik
{
    /// <summary>
    /// ZALDANOWebBaseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ZALDANOWebBaseWindow : Window
    {
        /// <summary>
        /// Set by setHandleFunc; it is invoked on close with the result, and by the bridge's
        /// GoLogin with LOGIN_SYS.
        /// </summary>
        public DataHandleFunc mDataHandleFunc = null;
        public delegate void DataHandleFunc(PayTypeResult type);
        public enum PayTypeResult
        {
            PayTypeResult_none = 0, //默认关闭
            PayTypeResult_Recharge, //立即去充值
            PayTypeResult_Dredge, //去开通
            PayTypeResult_Unfinished, //有没有支付完成的订单 去处理
            PayTypeResult_Real,//去开通实名认证
            PayTypeResult_DZ_FINISH,//地址创建成功
            PayTypeResult_DZ_ERROR,//地址创建失败
            PayTypeResult_LOGIN_SYS = 999,
        }

        public enum WEBType
        {
            WEBType_NONO = 0,
            WEBType_DALOST, //大陆的服务协议一类的
            WEBType_Real //实名认证页面
        }
        /// <summary>
        /// Shared by every instance to encrypt the token, UUID, device ids and device data sent to
        /// the page; the bridge decrypts page commands with the same literal.
        /// </summary>
        private static string key = "YOUR-AES-KEY-16C";
        public string webUrl = "";
        public string devId = "";
        public int wWidth = 342;
        public int hHigth = 630;
        public string title = "";
        public PayTypeResult payType = PayTypeResult.PayTypeResult_none;
        private string myUrl = "";
        private LangString langString = new LangString();
        private System.Threading.Thread t = null;
        public static ZALDANONetWorkManager netWorkManager= new ZALDANONetWorkManager();
        WebSendEntity wentity = null;
        public string payListStr = "";
        /// <summary>
        /// Set on Unloaded and on Closed; both device-data entry points drop incoming data once it
        /// is true.
        /// </summary>
        public bool isUnload = false;
        private WEBType mWEBType = WEBType.WEBType_NONO;
        /// <summary>
        /// Never assigned in this class, so a caller must set it; while it is null, status queries
        /// report "false" and page commands are dropped.
        /// </summary>
        public SerialManage serialManager = null;//USB
        /// <summary>
        /// devid_1 is returned encrypted by GetDevid1, and devid_2 by GetDevid.
        /// </summary>
        public string devid_1 = "";
        public string devid_2 = "";
        public ZALDANOWebBaseWindow(string url,WebSendEntity en,int w, int h)
        {
            this.mWEBType = WEBType.WEBType_NONO;
            this.webUrl = url;
            this.wentity = en;
            this.wWidth = w;
            this.hHigth = h;
            langString = langString.Init();
            InitializeComponent();
        }

        /// <summary>
        /// Leaves wentity null; Window_Loaded then supplies an empty WebSendEntity.
        /// </summary>
        public ZALDANOWebBaseWindow(string url, int w, int h,WEBType type)
        {
            this.mWEBType = type;
            this.webUrl = url;
            this.wWidth = w;
            this.hHigth = h;
            langString = langString.Init();
            InitializeComponent();
        }
        public void setHandleFunc(DataHandleFunc mfunc)
        {
            this.mDataHandleFunc = mfunc;
        }
        public void Wtest(String str)
        {
            MessageBox.Show(str);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BTN_open.Content = langString.openInBrowser;
            this.TB_TITLE.Text = title;
            try
            {
                if(wentity == null) wentity = new WebSendEntity();
              
                myUrl = webUrl;
                // The random value is joined with '&', so webUrl is expected to carry a query
                // string already; for example, "page?id=1" becomes "page?id=1&v0hiZ97=7K2QA",
                // which gives each load a different URL.
                guardWeb.Navigate(webUrl + "&v0hiZ97=" + CreateRandomCode(5));
                guardWeb.ObjectForScripting = new ZALDANOOprateBasic(this);

                SetWebBrowserSilent(guardWeb, true);
            }
            catch (Exception e1)
            {
                // Any failure during navigation setup is shown to the user, and the size below is
                // still applied.
                MessageBox.Show(e1+"");
            }
            this.Width = this.wWidth;
            this.Height = this.hHigth;
        }
        public void MSerialManage_DataHandleUsb(object obj)
        {
            if (isUnload || obj == null)
                return;
            // Code 1 routes USB data to BlueDataScript and code 2 routes serial data to
            // SerialPortDataScript; obj must be a byte[], since this cast sits outside
            // ResponseInstruction's try.
            ResponseInstruction(1, (byte[])obj);
        }
        public void MySerialPort_DataReceived(object obj)
        {
            if (isUnload || obj == null)
                return;
            ResponseInstruction(2, (byte[])obj);
        }
        /// <summary>
        /// Builds codeCount characters from 0-9 and A-Z. After the first draw, the generator is
        /// reseeded from i, the previous index and the tick count, and that product wraps on
        /// overflow. If a draw equals the previous index, the whole code restarts by recursion, so
        /// draws 12, 12 discard the partial code. A count of zero returns "", and an exception
        /// returns whatever was built so far.
        /// </summary>
        public static string CreateRandomCode(int codeCount)
        {
            string allChar = "0,1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";
            string[] allCharArray = allChar.Split(',');
            string randomCode = "";
            try
            {
                int temp = -1;
                Random rand = new Random();
                for (int i = 0; i < codeCount; i++)
                {
                    if (temp != -1)
                    {
                        rand = new Random(i * temp * ((int)DateTime.Now.Ticks));
                    }
                    int t = rand.Next(allCharArray.Length);
                    if (temp == t)
                    {
                        return CreateRandomCode(codeCount);
                    }
                    temp = t;
                    randomCode += allCharArray[t];
                }
            }
            catch { }
            return randomCode;
        }
        /// <summary>
        /// 关闭窗口处理
        /// </summary>
        /// <param name="type"></param>
        public void CloseForHandle(PayTypeResult type)
        {
            // Dispatcher.Invoke runs the handler and then Close on the UI thread and blocks the
            // caller until both finish, so the handler sees the result while the window is still
            // open.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.mDataHandleFunc?.Invoke(type);
                Close();
            }));
           
        }
        private void frame_Navigated(object sender, NavigationEventArgs e)
        {
           
        }

        /// <summary>
        /// 使IE浏览器静默运行，运行脚本或弹窗，或其他
        /// </summary>
        /// <param name="webBrowser"></param>
        /// <param name="silent"></param>
        private void SetWebBrowserSilent(WebBrowser webBrowser, bool silent)
        {
            try
            {
                // Reaches the ActiveX browser object in the WPF control's private _axIWebBrowser2
                // field and sets its Silent property late-bound to suppress dialogs; it does
                // nothing if the field is absent or still null, or if the call throws.
                FieldInfo fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
                if (fiComWebBrowser == null)
                {
                    return;
                }
                object objComWebBrowser = fiComWebBrowser.GetValue(webBrowser);
                if (objComWebBrowser == null)
                {
                    return;
                }
                objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { silent });
            }
            catch { }
        }

        private void BTN_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
       

        private void BTN_Maximize_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else
            {
                this.WindowState = WindowState.Maximized;
            }
        }

        private void BTN_zoom_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                // DragMove lets the window be dragged by this border, and it may only run while
                // the left button is down.
                DragMove();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            isUnload = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            isUnload = true;
        }
        public string GetToken()
        {
            // A null encryption result becomes an empty string, so the page always receives a
            // string.
            return AESUtil.AesEncrypt(ZALDANOConfigurationManager.GetSettingToken(), key) ?? "";
        }
        public string GetUUID()
        {
            return AESUtil.AesEncrypt(ZALDANOConfigurationManager.GetSettingUUID(), key) ?? "";
        }
        public string GetDevid()
        {
            return AESUtil.AesEncrypt(devid_2, key) ?? "";
        }
        public string GetDevid1()
        {
            return AESUtil.AesEncrypt(devid_1, key) ?? "";
        }
        public string GetDevConnectStatus()
        {
            // Returns text rather than bool because the value goes straight to page script; a
            // missing serial manager counts as disconnected.
            if (this.serialManager != null)
            {
                if (this.serialManager.IsConnectUSB())
                {
                    return "true";
                }
                else return "false";
            }
            else return "false";
        }
        public string GetDevConnectComStatus()
        {
            if (this.serialManager != null)
            {
                if (this.serialManager.IsOpen())
                {
                    return "true";
                }
                else return "false";
            }
            else return "false";
        }
        private void guardWeb_LoadCompleted(object sender, NavigationEventArgs e)
        {
            WebBrowser frame = (WebBrowser)sender;
            if (frame != null)
            {
                try
                {
                    // Pushes the connection status, UUID and device id after every completed load;
                    // these calls share one try, so a failure skips the calls after it.
                    frame.InvokeScript("BluetoothFunc", GetDevConnectStatus());
                    frame.InvokeScript("GetUuidFunc", GetUUID());
                    frame.InvokeScript("GetDevidFunc", GetDevid());
                }
                catch (Exception)
                {
                }
            }

        }
       
        private void ResponseInstruction(int type, byte[] data)
        {
            try
            {
                // Conversion and encryption run on the calling thread; only the script call is
                // marshalled to the UI thread, which owns guardWeb.
                string temStr = DataConversionUtils.byteToHexStr(data);
                temStr = AESUtil.AesEncrypt(temStr, key) ?? "";
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (type == 1) guardWeb.InvokeScript("BlueDataScript", temStr);
                        else if (type == 2) guardWeb.InvokeScript("SerialPortDataScript", temStr);
                    }
                    catch { }
                }));

            }
            catch
            {

            }
        }
        public void sendList()
        {
        }
        private void fram_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // Assumes the sender is a Frame whose content is a WebBrowser, since any other content
            // makes these casts throw; the new bridge replaces any earlier one.
            Frame mframe = (Frame)sender;
            WebBrowser WebBr = (WebBrowser)mframe.Content;
            WebBr.ObjectForScripting = new ZALDANOOprateBasic(this);
        }

        private void BTN_open_Click(object sender, RoutedEventArgs e)
        {
            // Opens the bare webUrl through the shell, without the random query value that is
            // added on navigation.
            System.Diagnostics.Process.Start(webUrl);
        }
    }
}

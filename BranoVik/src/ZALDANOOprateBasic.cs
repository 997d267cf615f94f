/*
 * Serves as the object that page script in the window's embedded browser calls, and it forwards
 * each call to the owning ZALDANOWebBaseWindow. Query methods reply by invoking a named script
 * function on the page with a value from the window, so answers come back as script callbacks, not
 * return values. SendInstruct and SendInstructCom decrypt an AES-encrypted string from the page
 * and write the resulting bytes to USB or to serial. Close requests go through the window's
 * CloseForHandle, so its result handler runs before the window closes.
 */
using System;
using System.Web;
using ZALDANONetWork;
using DataType;
using System.Runtime.InteropServices;
using Log;

namespace BranoVik
{
    /// <summary>
    /// COM visibility lets the WebBrowser expose this instance to page script through its
    /// ObjectForScripting property.
    /// </summary>
    [ComVisible(true)]
    public class ZALDANOOprateBasic
    {
        private ZALDANOWebBaseWindow instance;

        public ZALDANOOprateBasic(ZALDANOWebBaseWindow instance)
        {
            this.instance = instance;
        }

        //关闭本页
        public void CloseWindow(int closeType)
        {
            try
            {
                // Any int is cast without a range check: 1 gives PayTypeResult_Recharge, 999 gives
                // PayTypeResult_LOGIN_SYS, and undefined values pass through unchanged.
                instance.CloseForHandle((ZALDANOWebBaseWindow.PayTypeResult)closeType);
            }
            catch (Exception e)
            {
                ZALDANOLog.WriteLog(e);
            }
        }

        public void PaySucceed()
        {
           this.instance.Wtest("PaySucceed---:");
        }
        //支付失败
        public void PayError(int e)
        {
            this.instance.Wtest("PayError");
        }
        //获取卡券列表
        public void GetPayList(String str)
        {
            instance.payListStr = str;
            instance.sendList();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void Close()
        {
            try
            {
                instance.CloseForHandle(ZALDANOWebBaseWindow.PayTypeResult.PayTypeResult_none);
            }
            catch (Exception e)
            {
                ZALDANOLog.WriteLog(e);
            }
        }
        public void SendInstruct(string str)
        {
            if (instance.serialManager != null)
            {
                // The decrypted text goes through strToHexByte before sending; with no serial
                // manager attached, the call does nothing.
                str = AESUtil.AesDecrypt(str, "YOUR-AES-KEY-16C");
                var bytes = DataConversionUtils.strToHexByte(str);
                instance.serialManager.SendDataUsb(bytes);
            }
        }
        public void SendInstructCom(string str)
        {
            if (instance.serialManager != null)
            {
                str = AESUtil.AesDecrypt(str, "YOUR-AES-KEY-16C");
                var bytes = DataConversionUtils.strToHexByte(str);
                instance.serialManager.SendData(bytes);
            }
              
        }
        public void isConnectCom()
        {
            try
            {
                // Script receives the string "true" or "false"; any failure of the script call is
                // silently dropped.
                instance.guardWeb.InvokeScript("isComOpen", instance.GetDevConnectComStatus());
            }
            catch { }
        }
        //蓝牙
        public void BluetoothRequest()
        {
            try
            {
                instance.guardWeb.InvokeScript("BluetoothFunc", instance.GetDevConnectStatus());
            }
            catch { }
        }
        public void GetDevidRequest()
        {
            try
            {
                instance.guardWeb.InvokeScript("GetDevidFunc", instance.GetDevid());
            }
            catch { }
        }
        public void GetDevidRequest1()
        {
            try
            {
                instance.guardWeb.InvokeScript("GetDevidFunc1", instance.GetDevid1());
            }
            catch { }
        }
        public void GetUuidRequest()
        {
            try
            {
                instance.guardWeb.InvokeScript("GetUuidFunc", instance.GetUUID());
            }
            catch { }
        }
        public void GetTokenRequest()
        {
            try
            {
                instance.guardWeb.InvokeScript("GetTokenFunc", instance.GetToken());
            }
            catch { }
        }
        /// <summary>
        /// 用户在未登陆的状态下触发登陆的操作
        /// </summary>
        public void GoLogin()
        {
            try
            {
                // Unlike the close methods, this notifies the handler with LOGIN_SYS but leaves
                // the window open; with no handler set, nothing happens.
                instance.mDataHandleFunc?.Invoke(ZALDANOWebBaseWindow.PayTypeResult.PayTypeResult_LOGIN_SYS);
            }catch
            {
            }
        }
    }
}

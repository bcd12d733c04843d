/*
 * Holds state shared across the program: the current user name, one cookie container and the
 * checksite address read from application settings. It posts form data to a URL through senddata.
 * Every request made with Cookies sends cookies kept from earlier responses, so calls in sequence
 * share one session.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace 谷歌权重批量查询工具
{
    [StandardModule()]
    internal static class Module1
    {
        /// <summary>
        /// 当前用户
        /// </summary>
        public static string uname = Environment.UserName;
        /// <summary>
        /// getcookie 与 senddata 共用的 Cookie
        /// </summary>
        public static CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// 查询网站的地址，取自 App.config 的 checksite
        /// </summary>
        public static string checksite = ConfigurationManager.AppSettings["checksite"];

        /// <summary>
        /// 以 POST 提交 data，请求设置与 getcookie 相同，返回网页内容
        /// </summary>
        public static string senddata(string data, string url, string referer)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            HttpWebRequest request = (HttpWebRequest)(HttpWebRequest.Create(new System.Uri(url)));
            // 30000 * 10 is 300000 ms, five minutes for the request.
            request.Timeout = 30000 * 10;
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/48.0.2564.116 Safari/537.36";
            request.CookieContainer = Cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.Accept = "application/json, text/javascript, */*; q=0.01";
            request.Referer = referer;
            request.KeepAlive = true;
            request.AllowAutoRedirect = true;
            // ContentLength is the UTF-8 byte count, not the string length, and must be set before
            // GetRequestStream; a Chinese character counts as 3 bytes.
            request.ContentLength = bytes.Length;
            using (Stream streams = request.GetRequestStream())
                streams.Write(bytes, 0, bytes.Length);

            // GetResponse throws WebException on an error status, so failures reach the caller as
            // exceptions rather than as page text.
            using (HttpWebResponse response = (HttpWebResponse)(request.GetResponse()))
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                return reader.ReadToEnd();
        }
    }
}

using System;
using System.ComponentModel;

namespace Garrevex.Common
{
    #region Description...
    /// <summary>
    /// MailBuilder 的摘要描述。
    /// 製作網頁用的Mail Builder.
    /// 若要在WebForm中讓使用者也能寄信,可先這樣寫:
    /// MailBuilder myMail=new MailBuilder();
    /// myMail.SendTo=收件者地址;
    /// myMail.CC=副本地址;
    /// myMail.Subject="問工具資訊相關問題";
    /// myMail.BodyText="您好,我有幾個問題想要詢問...(以下略)";
    /// string s=myMail.Url;
    /// 轉換成強迫地連結,即可使用
    /// Response.Redirect(myMail.Url);
	/// </summary>
    #endregion
    public class MailBuilder
	{
        /// <summary>
        /// 收信者的Mail
        /// </summary>
        public string SendTo="";
		/// <summary>
		/// 要把信一併寄給哪些人(同SendTo的格式)
		/// </summary>
		public string CC="";
		/// <summary>
		/// 密件副本
		/// </summary>
		public string BCC="";
		/// <summary>
		/// 此信之標題
		/// </summary>
		public string Subject="";
		/// <summary>
		/// 此信之本文
		/// </summary>
		public string BodyText="";

        /// <summary>
        /// 轉換到可在url中傳遞的文字,目前處理%、?及&amp;符號
        /// </summary>
        /// <param name="sourceStr">原字串</param>
        /// <returns>網址可接受的字串</returns>
		private static string ToUrlString(string sourceStr)
        {
            // '%' must be escaped first; done after the other two, the '%' of "%3f" would become
            // "%253f". Example: "a?b&c" gives "a%3fb%26c".
            sourceStr=sourceStr.Replace("%","%25");
            sourceStr=sourceStr.Replace("?","%3f");
            sourceStr=sourceStr.Replace("&","%26");

            return sourceStr;
        }

        /// <summary>
        /// 產生mail的網址
        /// </summary>
        /// <returns>產生的網址</returns>
		private string getUrl()
        {
            string url="";

            //要寄給別人
            if(SendTo!="")
            {
                url="Mailto:" + SendTo;
                // The first parameter is joined with '?' and every later one with '&', so each
                // emitted part switches sep.
                string sep="?";

                if(Subject!=null && Subject!="")
                {
                    url=url + sep + "Subject=" + ToUrlString(Subject);
                    sep="&";
                }

                if(CC!=null && CC!="")
                {
                    url=url + sep + "CC=" + ToUrlString(CC);
                    sep="&";
                }

                if(BCC!=null && BCC!="")
                {
                    url=url + sep + "BCC=" + ToUrlString(BCC);
                    sep="&";
                }

                // body is always appended, even when BodyText is empty; a null BodyText throws
                // inside ToUrlString when Replace is called on it.
                url=url + sep + "body=" + ToUrlString(BodyText);
                return url;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        ///　產生的網址
        /// </summary>
        /// <value>String類型的URL</value>
		public string Url
		{
            get
            {
                // Rebuilt on every read, so field changes made after an earlier read show up.
                return getUrl();
            }
		}
    }
}

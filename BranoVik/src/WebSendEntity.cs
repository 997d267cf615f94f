/*
 * Groups device and user strings plus two enum selectors into one object that the web window takes
 * in its constructor.
 */
namespace BranoVik
{
    public class WebSendEntity
    {
        public string devid;
        public string username;
        public string phonenum;
        public string agentId;
        public string email;
        public string uuid;
        public string nickName;
        public string lang;
        public string devversion;
        public ShowWebViewType showWebViewType;
        public ZALDANODevType mZALDANODevType;
        /// <summary>
        /// Strings start empty rather than null; both enum fields keep their zero value.
        /// </summary>
        public WebSendEntity()
        {
            this.devid = "";
            this.username = "";
            this.phonenum = "";
            this.agentId = "";
            this.email = "";
            this.uuid = "";
            this.nickName = "";
            this.lang = "";
            this.devversion = "";
        }
    }
}

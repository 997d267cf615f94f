/*
 * Carries an error code and message, a status, and nested content whose only field is an integer
 * type.
 */
namespace BranoVik
{
    class PayResultEntity
    {
        public string error_msg { get; set; }

        public ContentData contentData { get; set; }

        public int error_code { get; set; }

        public int status { get; set; }


    }
    public class ContentData
    {
        public int type;
    }
}

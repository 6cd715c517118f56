/*
 * Holds four text values describing one named, typed item with an explanation, each exposed
 * through a plain get/set property over a private field.
 */
namespace BRARITIA.bll
{
    public class MyCodeClass
    {
        /// <summary>
        /// Every backing field starts as an empty string rather than null, so a read before any set
        /// returns empty text.
        /// </summary>
        private string explanation = string.Empty;
        /// <summary>
        /// 属性的解释
        /// </summary>
        public string Explanation
        {
            get { return explanation; }
            set { explanation = value; }
        }
        private string name = string.Empty;
        /// <summary>
        /// 属性的名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string typename = string.Empty;
        /// <summary>
        /// 类型名称
        /// </summary>
        public string Typename
        {
            get { return typename; }
            set { typename = value; }
        }
        private string value = string.Empty;
        /// <summary>
        /// 属性的值
        /// </summary>
        public string Value
        {
            get { return value; }
            // The field shares its name with the setter's implicit value parameter, so the setter
            // must write this.value to assign the field instead of the parameter.
            set { this.value = value; }
        }
    }
}

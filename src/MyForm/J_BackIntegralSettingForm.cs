// The program hides its own texts behind StringDecrypter. They are not decoded here:
// StringDecrypter returns its argument unchanged, so a hidden text stays as it is written and an
// empty literal yields an empty string.
namespace BRARITIA.MyForm
{
    public class J_BackIntegralSettingForm
    {
        public static string StringDecrypter(string s)
        {
            return s;
        }
    }
}

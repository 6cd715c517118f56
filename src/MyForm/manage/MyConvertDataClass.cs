using BRARITIA.bll;
using BRARITIA.webtool;

namespace BRARITIA.MyForm.manage
{
    public class MyConvertDataClass
    {
        public void UpdateMess(webwxbatchgetcontactData data)
        {
        }
    }
}

/*
 * Three JSON shapes, each holding one string read from a "Buff" key; they differ only in their
 * names and in how their accessors are written.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class UserName
    {
        private string buff;

        [JsonProperty("Buff")]
        public string Buff
        {
            get => buff;
            set => buff = value;
        }
    }

    public class BindMobile
    {
        private string buff;

        [JsonProperty("Buff")]
        public string Buff
        {
            get => buff;
            set => buff = value;
        }
    }

	public class NickName
	{
        private string buff;

        [JsonProperty("Buff")]

        public string Buff
		{
			get
			{
				return this.buff;
			}
			set
			{
				this.buff = value;
			}
		}
	}
}

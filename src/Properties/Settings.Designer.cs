//------------------------------------------------------------------------------
// Settings designer class: every Settings.Default property the program reads.
// A user changes them in BRARITIA.exe.config (userSettings section).
//------------------------------------------------------------------------------

namespace BRARITIA.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ISIOS
        {
            get => (bool)this["ISIOS"];
            set => this["ISIOS"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ISldtui
        {
            get => (bool)this["ISldtui"];
            set => this["ISldtui"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsLogin
        {
            get => (bool)this["IsLogin"];
            set => this["IsLogin"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLog
        {
            get => (bool)this["ShowLog"];
            set => this["ShowLog"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Test
        {
            get => (bool)this["Test"];
            set => this["Test"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WithoutReplyWhitList
        {
            get => (bool)this["WithoutReplyWhitList"];
            set => this["WithoutReplyWhitList"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoyqjq
        {
            get => (bool)this["autoyqjq"];
            set => this["autoyqjq"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool deluserreply
        {
            get => (bool)this["deluserreply"];
            set => this["deluserreply"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool friendsAutoReply
        {
            get => (bool)this["friendsAutoReply"];
            set => this["friendsAutoReply"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool friendsintegral
        {
            get => (bool)this["friendsintegral"];
            set => this["friendsintegral"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool groupAutoReply
        {
            get => (bool)this["groupAutoReply"];
            set => this["groupAutoReply"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool groupintegral
        {
            get => (bool)this["groupintegral"];
            set => this["groupintegral"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool user_autoaddme
        {
            get => (bool)this["user_autoaddme"];
            set => this["user_autoaddme"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int addintegraltype
        {
            get => (int)this["addintegraltype"];
            set => this["addintegraltype"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int integraltype
        {
            get => (int)this["integraltype"];
            set => this["integraltype"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int qdintegral
        {
            get => (int)this["qdintegral"];
            set => this["qdintegral"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int updatedays
        {
            get => (int)this["updatedays"];
            set => this["updatedays"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MacCode
        {
            get => (string)this["MacCode"];
            set => this["MacCode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BRARITIA")]
        public string ProName
        {
            get => (string)this["ProName"];
            set => this["ProName"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/")]
        public string ServerPath
        {
            get => (string)this["ServerPath"];
            set => this["ServerPath"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName
        {
            get => (string)this["UserName"];
            set => this["UserName"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("加白")]
        public string addcom
        {
            get => (string)this["addcom"];
            set => this["addcom"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("apple机审提交")]
        public string apple机审提交
        {
            get => (string)this["apple机审提交"];
            set => this["apple机审提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string args
        {
            get => (string)this["args"];
            set => this["args"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("拉黑")]
        public string delcom
        {
            get => (string)this["delcom"];
            set => this["delcom"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("踢人")]
        public string delusercom
        {
            get => (string)this["delusercom"];
            set => this["delusercom"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("礼品列表")]
        public string dpbzcode
        {
            get => (string)this["dpbzcode"];
            set => this["dpbzcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 兑换成功")]
        public string exchangesucc
        {
            get => (string)this["exchangesucc"];
            set => this["exchangesucc"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("filehelper")]
        public string filehelper
        {
            get => (string)this["filehelper"];
            set => this["filehelper"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("🎁")]
        public string giftemoji
        {
            get => (string)this["giftemoji"];
            set => this["giftemoji"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 礼品编号不存在")]
        public string gifterroe
        {
            get => (string)this["gifterroe"];
            set => this["gifterroe"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("回复 兑换+编号 兑换礼品")]
        public string gifttail
        {
            get => (string)this["gifttail"];
            set => this["gifttail"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("我的积分")]
        public string grjfcx
        {
            get => (string)this["grjfcx"];
            set => this["grjfcx"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分变动")]
        public string grjfsc
        {
            get => (string)this["grjfsc"];
            set => this["grjfsc"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("导购")]
        public string guidecode
        {
            get => (string)this["guidecode"];
            set => this["guidecode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 共邀请 [群邀总数] 人，退群 [群邀退群] 人，有效 [群邀有效] 人")]
        public string invitemsg
        {
            get => (string)this["invitemsg"];
            set => this["invitemsg"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分查询")]
        public string jf
        {
            get => (string)this["jf"];
            set => this["jf"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("同步订单")]
        public string jfcxauthcode
        {
            get => (string)this["jfcxauthcode"];
            set => this["jfcxauthcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分查询")]
        public string jfcxcode
        {
            get => (string)this["jfcxcode"];
            set => this["jfcxcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("兑换")]
        public string jfdhcode
        {
            get => (string)this["jfdhcode"];
            set => this["jfdhcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("签到")]
        public string jfqdcode
        {
            get => (string)this["jfqdcode"];
            set => this["jfqdcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分修改")]
        public string jfscode
        {
            get => (string)this["jfscode"];
            set => this["jfscode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("不是群聊")]
        public string msg1
        {
            get => (string)this["msg1"];
            set => this["msg1"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("对方是管理员，不能移除")]
        public string msg10
        {
            get => (string)this["msg10"];
            set => this["msg10"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("对方是管理员，不能拉黑")]
        public string msg11
        {
            get => (string)this["msg11"];
            set => this["msg11"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msg12
        {
            get => (string)this["msg12"];
            set => this["msg12"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 礼品已兑完")]
        public string msg13
        {
            get => (string)this["msg13"];
            set => this["msg13"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称] 没有积分记录")]
        public string msg14
        {
            get => (string)this["msg14"];
            set => this["msg14"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[邀nn] 的邀请人是 [nn]")]
        public string msg15
        {
            get => (string)this["msg15"];
            set => this["msg15"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 已加入[群ID]")]
        public string msg16
        {
            get => (string)this["msg16"];
            set => this["msg16"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn]<User> 在白名单中，未移除")]
        public string msg17
        {
            get => (string)this["msg17"];
            set => this["msg17"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msg19
        {
            get => (string)this["msg19"];
            set => this["msg19"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" 人\n")]
        public string msg2
        {
            get => (string)this["msg2"];
            set => this["msg2"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" 邀请有效 ")]
        public string msg20
        {
            get => (string)this["msg20"];
            set => this["msg20"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[--昵称--] [--商品标题--]\n原价 [--商品原价--] 券后 [--券后价--]\n[--商品口令--] [--下单链接--]")]
        public string msg21
        {
            get => (string)this["msg21"];
            set => this["msg21"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 已订阅 [group] [key]")]
        public string msg23
        {
            get => (string)this["msg23"];
            set => this["msg23"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] [group] 没有订阅")]
        public string msg24
        {
            get => (string)this["msg24"];
            set => this["msg24"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 正在推送 [key]，请稍后")]
        public string msg25
        {
            get => (string)this["msg25"];
            set => this["msg25"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("淘宝联盟未登录")]
        public string msg26
        {
            get => (string)this["msg26"];
            set => this["msg26"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称] 有效[有效] 已兑换[有效兑换] 未确认[无效] 有效单[有效单] 未确认单[无效单] 失效单[失效单] [说明]")]
        public string msg27
        {
            get => (string)this["msg27"];
            set => this["msg27"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分")]
        public string msg28
        {
            get => (string)this["msg28"];
            set => this["msg28"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[--昵称--] [--商品标题--]\n价格 [--实惠价--]\n[--商品口令--] [--下单链接--]")]
        public string msg29
        {
            get => (string)this["msg29"];
            set => this["msg29"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 暂无邀请记录")]
        public string msg3
        {
            get => (string)this["msg3"];
            set => this["msg3"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分修改失败")]
        public string msg30
        {
            get => (string)this["msg30"];
            set => this["msg30"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msg31
        {
            get => (string)this["msg31"];
            set => this["msg31"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(". ")]
        public string msg32
        {
            get => (string)this["msg32"];
            set => this["msg32"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msg33
        {
            get => (string)this["msg33"];
            set => this["msg33"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" ")]
        public string msg34
        {
            get => (string)this["msg34"];
            set => this["msg34"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" 需")]
        public string msg35
        {
            get => (string)this["msg35"];
            set => this["msg35"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" 库存")]
        public string msg36
        {
            get => (string)this["msg36"];
            set => this["msg36"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\n")]
        public string msg37
        {
            get => (string)this["msg37"];
            set => this["msg37"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\n")]
        public string msg38
        {
            get => (string)this["msg38"];
            set => this["msg38"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string msg39
        {
            get => (string)this["msg39"];
            set => this["msg39"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("排行查询失败")]
        public string msg4
        {
            get => (string)this["msg4"];
            set => this["msg4"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("清除邀请失败")]
        public string msg5
        {
            get => (string)this["msg5"];
            set => this["msg5"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 查询失败")]
        public string msg6
        {
            get => (string)this["msg6"];
            set => this["msg6"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 没有邀请人")]
        public string msg7
        {
            get => (string)this["msg7"];
            set => this["msg7"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请排行：\n")]
        public string msg8
        {
            get => (string)this["msg8"];
            set => this["msg8"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("移除失败")]
        public string msg9
        {
            get => (string)this["msg9"];
            set => this["msg9"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 的微信号不存在")]
        public string mwxh
        {
            get => (string)this["mwxh"];
            set => this["mwxh"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请统计")]
        public string qm
        {
            get => (string)this["qm"];
            set => this["qm"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("清除邀请")]
        public string qmsyqmcode
        {
            get => (string)this["qmsyqmcode"];
            set => this["qmsyqmcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请统计")]
        public string qmtscode
        {
            get => (string)this["qmtscode"];
            set => this["qmtscode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("谁邀请")]
        public string qmyqcode
        {
            get => (string)this["qmyqcode"];
            set => this["qmyqcode"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("绑定订单")]
        public string readme
        {
            get => (string)this["readme"];
            set => this["readme"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("退订")]
        public string tpmsg5
        {
            get => (string)this["tpmsg5"];
            set => this["tpmsg5"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("已清除 ")]
        public string userright
        {
            get => (string)this["userright"];
            set => this["userright"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ver
        {
            get => (string)this["ver"];
            set => this["ver"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请排行")]
        public string yyqmph
        {
            get => (string)this["yyqmph"];
            set => this["yyqmph"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 文本")]
        public string zzmsg1
        {
            get => (string)this["zzmsg1"];
            set => this["zzmsg1"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 语音")]
        public string zzmsg2
        {
            get => (string)this["zzmsg2"];
            set => this["zzmsg2"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[nn] 关闭")]
        public string zzmsg3
        {
            get => (string)this["zzmsg3"];
            set => this["zzmsg3"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("上分提交")]
        public string 上分提交
        {
            get => (string)this["上分提交"];
            set => this["上分提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("上分提交2")]
        public string 上分提交2
        {
            get => (string)this["上分提交2"];
            set => this["上分提交2"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("上级倒查")]
        public string 上级倒查
        {
            get => (string)this["上级倒查"];
            set => this["上级倒查"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("上级正查")]
        public string 上级正查
        {
            get => (string)this["上级正查"];
            set => this["上级正查"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz3")]
        public string 上级点赞
        {
            get => (string)this["上级点赞"];
            set => this["上级点赞"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("下分提交")]
        public string 下分提交
        {
            get => (string)this["下分提交"];
            set => this["下分提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("下级审核通过提交")]
        public string 下级审核通过提交
        {
            get => (string)this["下级审核通过提交"];
            set => this["下级审核通过提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("下级审核驳回提交")]
        public string 下级审核驳回提交
        {
            get => (string)this["下级审核驳回提交"];
            set => this["下级审核驳回提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("我的积分")]
        public string 下级点赞
        {
            get => (string)this["下级点赞"];
            set => this["下级点赞"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("业绩提交")]
        public string 业绩提交
        {
            get => (string)this["业绩提交"];
            set => this["业绩提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("交易排行")]
        public string 交易排行
        {
            get => (string)this["交易排行"];
            set => this["交易排行"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("交易聊天")]
        public string 交易聊天
        {
            get => (string)this["交易聊天"];
            set => this["交易聊天"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("交易评分")]
        public string 交易评分
        {
            get => (string)this["交易评分"];
            set => this["交易评分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("同步订单")]
        public string 交易详情
        {
            get => (string)this["交易详情"];
            set => this["交易详情"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("体现积分")]
        public string 体现积分
        {
            get => (string)this["体现积分"];
            set => this["体现积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz2")]
        public string 体现系统积分
        {
            get => (string)this["体现系统积分"];
            set => this["体现系统积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("体验会员")]
        public string 体验会员
        {
            get => (string)this["体验会员"];
            set => this["体验会员"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("谁邀请")]
        public string 修改交易
        {
            get => (string)this["修改交易"];
            set => this["修改交易"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("签到")]
        public string 修改交易_下级
        {
            get => (string)this["修改交易_下级"];
            set => this["修改交易_下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz2")]
        public string 修改交易_基本
        {
            get => (string)this["修改交易_基本"];
            set => this["修改交易_基本"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("兑换")]
        public string 修改交易_礼包
        {
            get => (string)this["修改交易_礼包"];
            set => this["修改交易_礼包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("同步订单")]
        public string 修改交易_积分
        {
            get => (string)this["修改交易_积分"];
            set => this["修改交易_积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("绑定订单")]
        public string 修改交易_订单
        {
            get => (string)this["修改交易_订单"];
            set => this["修改交易_订单"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("导购")]
        public string 修改交易备注
        {
            get => (string)this["修改交易备注"];
            set => this["修改交易备注"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改商品")]
        public string 修改商品
        {
            get => (string)this["修改商品"];
            set => this["修改商品"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz3")]
        public string 修改商品备注
        {
            get => (string)this["修改商品备注"];
            set => this["修改商品备注"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改图片红包")]
        public string 修改图片红包
        {
            get => (string)this["修改图片红包"];
            set => this["修改图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分变动")]
        public string 修改图片红包_操作
        {
            get => (string)this["修改图片红包_操作"];
            set => this["修改图片红包_操作"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改培训权限")]
        public string 修改培训权限
        {
            get => (string)this["修改培训权限"];
            set => this["修改培训权限"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改指定上级点赞")]
        public string 修改指定上级点赞
        {
            get => (string)this["修改指定上级点赞"];
            set => this["修改指定上级点赞"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("踢人")]
        public string 修改玩家
        {
            get => (string)this["修改玩家"];
            set => this["修改玩家"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请统计")]
        public string 修改玩家管理
        {
            get => (string)this["修改玩家管理"];
            set => this["修改玩家管理"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分修改")]
        public string 修改玩家超级管理
        {
            get => (string)this["修改玩家超级管理"];
            set => this["修改玩家超级管理"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改管理权限")]
        public string 修改管理权限
        {
            get => (string)this["修改管理权限"];
            set => this["修改管理权限"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("兑换")]
        public string 修改系统礼包
        {
            get => (string)this["修改系统礼包"];
            set => this["修改系统礼包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("退订")]
        public string 修改系统积分
        {
            get => (string)this["修改系统积分"];
            set => this["修改系统积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("修改超级权限")]
        public string 修改超级权限
        {
            get => (string)this["修改超级权限"];
            set => this["修改超级权限"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("倒查下级")]
        public string 倒查下级
        {
            get => (string)this["倒查下级"];
            set => this["倒查下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("倒查下级统计")]
        public string 倒查下级统计
        {
            get => (string)this["倒查下级统计"];
            set => this["倒查下级统计"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("入群红包照片")]
        public string 入群红包照片
        {
            get => (string)this["入群红包照片"];
            set => this["入群红包照片"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("凭空生成邀请码")]
        public string 凭空生成邀请码
        {
            get => (string)this["凭空生成邀请码"];
            set => this["凭空生成邀请码"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("创建失败")]
        public string 创建失败
        {
            get => (string)this["创建失败"];
            set => this["创建失败"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("删除商品")]
        public string 删除商品
        {
            get => (string)this["删除商品"];
            set => this["删除商品"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("取消体现积分")]
        public string 取消体现积分
        {
            get => (string)this["取消体现积分"];
            set => this["取消体现积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("商品未转链")]
        public string 商品未转链
        {
            get => (string)this["商品未转链"];
            set => this["商品未转链"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前上级号")]
        public string 当前上级号
        {
            get => (string)this["当前上级号"];
            set => this["当前上级号"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前上级状态")]
        public string 当前上级状态
        {
            get => (string)this["当前上级状态"];
            set => this["当前上级状态"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前不需申请")]
        public string 当前不需申请
        {
            get => (string)this["当前不需申请"];
            set => this["当前不需申请"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前图片为")]
        public string 当前图片为
        {
            get => (string)this["当前图片为"];
            set => this["当前图片为"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前正在申请")]
        public string 当前正在申请
        {
            get => (string)this["当前正在申请"];
            set => this["当前正在申请"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("当前需申请")]
        public string 当前需申请
        {
            get => (string)this["当前需申请"];
            set => this["当前需申请"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("微信商品转链提交")]
        public string 微信商品转链提交
        {
            get => (string)this["微信商品转链提交"];
            set => this["微信商品转链提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("微商商品链接错误")]
        public string 微商商品链接错误
        {
            get => (string)this["微商商品链接错误"];
            set => this["微商商品链接错误"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("按级别查指定下级")]
        public string 按级别查指定下级
        {
            get => (string)this["按级别查指定下级"];
            set => this["按级别查指定下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("礼品列表")]
        public string 推荐群查询
        {
            get => (string)this["推荐群查询"];
            set => this["推荐群查询"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("清除邀请")]
        public string 新增交易
        {
            get => (string)this["新增交易"];
            set => this["新增交易"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请排行")]
        public string 新增交易_外
        {
            get => (string)this["新增交易_外"];
            set => this["新增交易_外"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz1")]
        public string 新增交易_订单
        {
            get => (string)this["新增交易_订单"];
            set => this["新增交易_订单"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("新增商品")]
        public string 新增商品
        {
            get => (string)this["新增商品"];
            set => this["新增商品"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("加白")]
        public string 新增玩家
        {
            get => (string)this["新增玩家"];
            set => this["新增玩家"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("未指定上级")]
        public string 未指定上级
        {
            get => (string)this["未指定上级"];
            set => this["未指定上级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("未知命令")]
        public string 未知命令
        {
            get => (string)this["未知命令"];
            set => this["未知命令"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查分提交")]
        public string 查分提交
        {
            get => (string)this["查分提交"];
            set => this["查分提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查礼包")]
        public string 查礼包
        {
            get => (string)this["查礼包"];
            set => this["查礼包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("兑换")]
        public string 查礼包提交
        {
            get => (string)this["查礼包提交"];
            set => this["查礼包提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("同步订单")]
        public string 查积分
        {
            get => (string)this["查积分"];
            set => this["查积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查积分提交")]
        public string 查积分提交
        {
            get => (string)this["查积分提交"];
            set => this["查积分提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("同步订单")]
        public string 查询上级
        {
            get => (string)this["查询上级"];
            set => this["查询上级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分查询")]
        public string 查询交易
        {
            get => (string)this["查询交易"];
            set => this["查询交易"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("退订")]
        public string 查询交易_内
        {
            get => (string)this["查询交易_内"];
            set => this["查询交易_内"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询交易码")]
        public string 查询交易码
        {
            get => (string)this["查询交易码"];
            set => this["查询交易码"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("我的积分")]
        public string 查询信息
        {
            get => (string)this["查询信息"];
            set => this["查询信息"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("礼品列表")]
        public string 查询发展下级
        {
            get => (string)this["查询发展下级"];
            set => this["查询发展下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询商品")]
        public string 查询商品
        {
            get => (string)this["查询商品"];
            set => this["查询商品"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("导购")]
        public string 查询图片红包
        {
            get => (string)this["查询图片红包"];
            set => this["查询图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询徒弟")]
        public string 查询徒弟
        {
            get => (string)this["查询徒弟"];
            set => this["查询徒弟"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询微商商品关键词")]
        public string 查询微商商品关键词
        {
            get => (string)this["查询微商商品关键词"];
            set => this["查询微商商品关键词"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询指定上级")]
        public string 查询指定上级
        {
            get => (string)this["查询指定上级"];
            set => this["查询指定上级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询指定上级点赞")]
        public string 查询指定上级点赞
        {
            get => (string)this["查询指定上级点赞"];
            set => this["查询指定上级点赞"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询指定下级")]
        public string 查询指定下级
        {
            get => (string)this["查询指定下级"];
            set => this["查询指定下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("拉黑")]
        public string 查询玩家
        {
            get => (string)this["查询玩家"];
            set => this["查询玩家"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("绑定订单")]
        public string 查询订单
        {
            get => (string)this["查询订单"];
            set => this["查询订单"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("绑定订单")]
        public string 查询订单Orderid
        {
            get => (string)this["查询订单Orderid"];
            set => this["查询订单Orderid"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询返现关键词")]
        public string 查询返现关键词
        {
            get => (string)this["查询返现关键词"];
            set => this["查询返现关键词"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("查询邀请码")]
        public string 查询邀请码
        {
            get => (string)this["查询邀请码"];
            set => this["查询邀请码"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("添加指定下级")]
        public string 添加指定下级
        {
            get => (string)this["添加指定下级"];
            set => this["添加指定下级"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("添加指定下级成功")]
        public string 添加指定下级成功
        {
            get => (string)this["添加指定下级成功"];
            set => this["添加指定下级成功"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("添加推荐群")]
        public string 添加推荐群
        {
            get => (string)this["添加推荐群"];
            set => this["添加推荐群"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("签到")]
        public string 添加用户
        {
            get => (string)this["添加用户"];
            set => this["添加用户"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("点赞提交")]
        public string 点赞提交
        {
            get => (string)this["点赞提交"];
            set => this["点赞提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("申请修改图片红包")]
        public string 申请修改图片红包
        {
            get => (string)this["申请修改图片红包"];
            set => this["申请修改图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("礼包提交")]
        public string 礼包提交
        {
            get => (string)this["礼包提交"];
            set => this["礼包提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("群内申请修改图片红包")]
        public string 群内申请修改图片红包
        {
            get => (string)this["群内申请修改图片红包"];
            set => this["群内申请修改图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("群内申请领取图片红包")]
        public string 群内申请领取图片红包
        {
            get => (string)this["群内申请领取图片红包"];
            set => this["群内申请领取图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("签到")]
        public string 自动提交
        {
            get => (string)this["自动提交"];
            set => this["自动提交"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("自动申请修改图片红包")]
        public string 自动申请修改图片红包
        {
            get => (string)this["自动申请修改图片红包"];
            set => this["自动申请修改图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("自动申请领取图片红包")]
        public string 自动申请领取图片红包
        {
            get => (string)this["自动申请领取图片红包"];
            set => this["自动申请领取图片红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("返现关键词错误")]
        public string 返现关键词错误
        {
            get => (string)this["返现关键词错误"];
            set => this["返现关键词错误"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("返现明细查询")]
        public string 返现明细查询
        {
            get => (string)this["返现明细查询"];
            set => this["返现明细查询"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("返现查询失败")]
        public string 返现查询失败
        {
            get => (string)this["返现查询失败"];
            set => this["返现查询失败"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("领取礼包")]
        public string 领取礼包
        {
            get => (string)this["领取礼包"];
            set => this["领取礼包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分变动")]
        public string 领取积分
        {
            get => (string)this["领取积分"];
            set => this["领取积分"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zz1")]
        public string 领取系统红包
        {
            get => (string)this["领取系统红包"];
            set => this["领取系统红包"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("签到")]
        public string 领取红包
        {
            get => (string)this["领取红包"];
            set => this["领取红包"] = value;
        }
    }
}

/*
 * Sends Alimama requests with MyHttpRequest and reads each reply with JsonFormat.Str_To_Class, so
 * a failed request's empty body or an unexpected reply simply counts as no result.
 * ApplyHighCommission makes two calls on one request object: a GET listing the item's campaigns,
 * then, when one qualifies, a form POST applying for it, with the session's _tb_token_ cookie sent
 * in both. SearchGoods makes two GETs with one shared query and MainForm.AliCookie, turns every
 * returned row into an AliGoodsInfo and passes each link through FullUrl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;

namespace BRARITIA.manage
{
    /// <summary>
    /// Alimama product requests of the goods guide: the product search and the application for a
    /// shop's higher-commission campaign. Both go to Settings.AliServerPath.
    /// </summary>
    public class HighCommission
    {
        /// <summary>
        /// Applies for the campaign of the product whose commission rate is the highest one above
        /// tkRate and not applied for yet; nothing happens when there is none.
        /// </summary>
        public void ApplyHighCommission(string goodsId, string pvId, double tkRate, string nick, MyCookieContainer cookie)
        {
            MyHttpRequest myHttpRequest = new MyHttpRequest();
            // The token comes from the cookies this container has already received; with no
            // container, or no such cookie, an empty token is sent.
            string token = cookie == null ? string.Empty : cookie.GetCookieValue("_tb_token_");
            // Every query value is URL-encoded; passing the container lets Send register the site
            // and keep any cookies the reply sets.
            string html = myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "pubauc/getCommonCampaignByItemId.json?itemId=" + HttpUtility.UrlEncode(goodsId)
                + "&pvid=" + HttpUtility.UrlEncode(pvId) + "&_tb_token_=" + HttpUtility.UrlEncode(token) + "&t=" + MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now), cookie);
            bool flag;
            ItemCampaignsResponse.GetCommonCampaignByItemId campaigns = JsonFormat.Str_To_Class<ItemCampaignsResponse.GetCommonCampaignByItemId>(html, out flag);
            // An unreadable reply, or one without Data, ends the call without a log line.
            if (!flag || campaigns.Data == null)
            {
                return;
            }
            ItemCampaignsResponse.Datum best = null;
            foreach (ItemCampaignsResponse.Datum campaign in campaigns.Data)
            {
                // Keeps the highest rate strictly above tkRate among campaigns with Exist false.
                // Example: tkRate 20 and campaigns at 30 (Exist), 25 and 28 pick the 28 one; a
                // rate equal to tkRate is skipped, and of two equal rates the first stays.
                if (campaign != null && !campaign.Exist && campaign.CommissionRate > tkRate && (best == null || campaign.CommissionRate > best.CommissionRate))
                {
                    best = campaign;
                }
            }
            if (best == null)
            {
                return;
            }
            // The request object keeps Method, PostData and headers between calls, so it is reset
            // before being set up for the POST.
            myHttpRequest.SetDefault();
            myHttpRequest.Method = "POST";
            // Send adds the form-urlencoded content type because PostData is set. The reason text
            // and the token are URL-encoded as UTF-8; the two ids go in as they are.
            myHttpRequest.PostData = Encoding.UTF8.GetBytes("campId=" + best.CampaignID + "&keeperid=" + best.ShopKeeperID + "&applyreason=" + HttpUtility.UrlEncode("推广" + nick) + "&_tb_token_=" + HttpUtility.UrlEncode(token));
            html = myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "pubauc/applyForCommonCampaign.json", cookie);
            ItemCampaignsResponse.GetCommonCampaignByItemId reply = JsonFormat.Str_To_Class<ItemCampaignsResponse.GetCommonCampaignByItemId>(html, out flag);
            // Only the reply's Ok flag decides success; both outcomes are logged with the item id.
            if (flag && reply.Ok)
            {
                ShowLog.Show("已申请高佣计划 " + best.CampaignName + " (" + best.CommissionRate + "%) 商品 " + goodsId, Color.Green);
            }
            else
            {
                ShowLog.Show("申请高佣计划失败 商品 " + goodsId, Color.Red);
            }
        }

        /// <summary>
        /// The goods for a keyword: the first page of the product search, then the first page of
        /// the qqhd channel (marked Qq). A failed request gives no goods.
        /// </summary>
        public static List<MyInfoClass.AliGoodsInfo> SearchGoods(string key)
        {
            List<MyInfoClass.AliGoodsInfo> list = new List<MyInfoClass.AliGoodsInfo>();
            MyHttpRequest myHttpRequest = new MyHttpRequest();
            // One query string serves both searches: a null key becomes an empty q, and only the
            // first page of 20 rows is asked for.
            string query = "?q=" + HttpUtility.UrlEncode(key ?? string.Empty) + "&toPage=1&perPageSize=20&t=" + MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now);
            bool flag;
            ItemSearchResponse.Search search = JsonFormat.Str_To_Class<ItemSearchResponse.Search>(myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "items/search.json" + query, MainForm.AliCookie), out flag);
            if (flag && search.Data != null && search.Data.PageList != null)
            {
                // The header's pvid wins when it is non-empty, else the one of Info, else empty;
                // all rows of this response share it.
                string pvid = search.Data.Head != null && !string.IsNullOrEmpty(search.Data.Head.Pvid) ? search.Data.Head.Pvid : (search.Info != null ? search.Info.Pvid : string.Empty);
                foreach (ItemSearchResponse.PageList item in search.Data.PageList)
                {
                    // A coupon counts only when it has an amount and the price meets its
                    // threshold. Example: ZkPrice 59.9 with a 10 coupon from 50 gives QuanPrice
                    // and LastPrice 49.9; with a threshold of 60, QuanPrice is 0, LastPrice 59.9,
                    // the link is the item page and Tkl is empty.
                    bool coupon = item.CouponAmount > 0 && item.CouponStartFee <= item.ZkPrice;
                    double quanPrice = coupon ? Math.Round(item.ZkPrice - item.CouponAmount, 2) : 0;
                    list.Add(new MyInfoClass.AliGoodsInfo
                    {
                        GoodsID = item.AuctionId.ToString(),
                        GoodsTitle = item.Title ?? string.Empty,
                        GoodsImgUrl = FullUrl(item.PictUrl),
                        GoodsPrice = item.ZkPrice,
                        QuanPrice = quanPrice,
                        LastPrice = coupon ? quanPrice : item.ZkPrice,
                        CouponLink = FullUrl(coupon && !string.IsNullOrEmpty(item.CouponLink) ? item.CouponLink : item.AuctionUrl),
                        Tkl = coupon ? item.CouponLinkTaoToken ?? string.Empty : string.Empty,
                        Sellnum30 = item.Biz30day.ToString(),
                        Nick = item.Nick ?? string.Empty,
                        PvId = pvid ?? string.Empty,
                        TkRate = item.TkRate
                    });
                }
            }
            myHttpRequest.SetDefault();
            QqhdSearchResponse.Qqhd qqhd = JsonFormat.Str_To_Class<QqhdSearchResponse.Qqhd>(myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "items/channel/qqhd.json" + query + "&channel=qqhd", MainForm.AliCookie), out flag);
            if (flag && qqhd.Data != null && qqhd.Data.PageList != null)
            {
                // Here the pvid comes from the header alone, or is empty without one.
                string pvid = qqhd.Data.Head != null ? qqhd.Data.Head.Pvid : string.Empty;
                foreach (QqhdSearchResponse.PageList item in qqhd.Data.PageList)
                {
                    // Channel rows carry no coupon fields: LastPrice is the plain price, the link
                    // is the item page, and QuanPrice and Tkl keep their defaults.
                    list.Add(new MyInfoClass.AliGoodsInfo
                    {
                        GoodsID = item.AuctionId.ToString(),
                        GoodsTitle = item.Title ?? string.Empty,
                        GoodsImgUrl = FullUrl(item.PictUrl),
                        GoodsPrice = item.ZkPrice,
                        LastPrice = item.ZkPrice,
                        CouponLink = FullUrl(item.AuctionUrl),
                        Sellnum30 = item.Biz30day.ToString(),
                        Nick = item.Nick ?? string.Empty,
                        PvId = pvid ?? string.Empty,
                        TkRate = item.TkRate,
                        Qq = true
                    });
                }
            }
            // Search rows come before channel rows; an item found by both searches appears twice.
            return list;
        }

        /// <summary>
        /// Alimama gives links without a scheme ("//host/..."); they get http: in front.
        /// </summary>
        private static string FullUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            return url.StartsWith("//") ? "http:" + url : url;
        }
    }
}

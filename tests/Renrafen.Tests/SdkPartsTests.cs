/*
 * Checks three SDK signing helpers against signatures computed by hand in the test, and their
 * reply parsers against small literal JSON and XML replies, with one success and one error reply
 * each. Each expected signature is built from the exact text the signer should hash. A change in
 * key ordering, the dropping of empty values, where the secret goes, or the output encoding
 * therefore shows up as a mismatch. Hex gives upper-case digits, so the first case lower-cases its
 * expectation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>The request signing and the reply parsing of the SDK parts 146 ObdeBex, 001 AlibabaSdk and 086 QQBuySdk.</summary>
    public class SdkPartsTests
    {
        [Fact]
        public void ObdeBex_SignsWithMd5OfSortedParameters_AndParsesReplyByXmlNames()
        {
            // The empty value is here so the expected text proves it is dropped: the other four
            // pairs sort by key to app_id, item_id, method, v.
            var parameters = new Dictionary<string, string> { { "v", "1.0" }, { "method", "kdt.item.get" }, { "app_id", "k" }, { "item_id", "5" }, { "empty", "" } };
            // Expected input is the secret, each sorted key followed by its value, then the secret
            // again: "s" + "app_idk" + "item_id5" + "methodkdt.item.get" + "v1.0" + "s", hashed
            // with MD5 and shown as lower-case hex.
            string expected = Hex(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("sapp_idkitem_id5methodkdt.item.getv1.0s"))).ToLower();
            Assert.Equal(expected, ObdeBex.MUtils.SignRequest(parameters, "s", true));

            // A success reply wraps the item in a response object; sku_id comes back as a long and
            // quantity as an int.
            var ok = new ObdeBex.Parser.MJsonParser<ObdeBex.Response.Item.ItemGetResponse>().Parse(
                "{\"response\":{\"item\":{\"item_imgs\":[{\"id\":\"9\"}],\"skus\":[{\"sku_id\":12,\"quantity\":3}]}}}");
            Assert.False(ok.IsError);
            Assert.Equal("9", ok.Response.Item.ItemImgs[0].Id);
            Assert.Equal(12L, ok.Response.Item.Skus[0].SkuId);
            Assert.Equal(3, ok.Response.Item.Skus[0].Quantity);

            // An error_response object makes the result an error, and its numeric code 40010 is
            // read back as the string "40010".
            var error = new ObdeBex.Parser.MJsonParser<ObdeBex.Response.Item.ItemGetResponse>().Parse("{\"error_response\":{\"code\":40010,\"msg\":\"bad token\"}}");
            Assert.True(error.IsError);
            Assert.Equal("40010", error.status.Code);
            Assert.Equal("bad token", error.status.Msg);
        }

        [Fact]
        public void AlibabaSdk_SignsPathAndPairsWithHmacSha1_AndParsesResponses()
        {
            // The keys are given out of order: under ordinal comparison _aop_timestamp sorts
            // before offerId, because the underscore has a lower code than lower-case letters.
            var parameters = new Dictionary<string, string> { { "offerId", "1" }, { "_aop_timestamp", "2" } };
            // The HMAC-SHA1 key is the secret alone; the signed text is the path followed by each
            // sorted key and value with no separators, compared as upper-case hex.
            string expected = Hex(new HMACSHA1(Encoding.UTF8.GetBytes("s")).ComputeHash(Encoding.UTF8.GetBytes("param2/1/cn.alibaba.open/offer.get/k_aop_timestamp2offerId1")));
            Assert.Equal(expected, Alibaba.Api.Util.AlibabaUtils.SignRequest("param2/1/cn.alibaba.open/offer.get/k", parameters, "s"));

            // The offers sit two Result levels deep under the Responses array, beside a Status
            // object whose code 200 means success.
            var ok = new Alibaba.Api.Parser.AlibabaJsonParser<Alibaba.Api.Response.OfferGetResponse>().Parse(
                "{\"Status\":{\"Code\":200,\"Message\":\"OK\"},\"Responses\":[{\"Result\":{\"Result\":{\"Offers\":[{\"offerId\":1,\"subject\":\"裙\",\"imageList\":[{\"originalImageURI\":\"a.jpg\"}]}]}}}]}");
            Assert.False(ok.IsError);
            Alibaba.Api.Domain.Offer offer = ok.Responses[0].Result.Result.Offers[0];
            Assert.Equal(1L, offer.offerId);
            Assert.Equal("裙", offer.Subject);
            Assert.Equal("a.jpg", offer.ImageList[0].OriginalImageURI);

            // A non-200 status and a body that is not JSON at all both come back as error results
            // from Parse instead of throwing.
            Assert.True(new Alibaba.Api.Parser.AlibabaJsonParser<AlibabaSdk.Response.MemberGetResponse>().Parse("{\"Status\":{\"Code\":404,\"Message\":\"不存在\"}}").IsError);
            Assert.True(new Alibaba.Api.Parser.AlibabaJsonParser<AlibabaSdk.Response.MemberGetResponse>().Parse("连接被关闭").IsError);
        }

        [Fact]
        public void QQBuySdk_SignsOAuthBaseString_AndParsesXmlReply()
        {
            // accessToken holds a space, so the base string proves it is percent-encoded as %20.
            var parameters = new Dictionary<string, string> { { "uin", "7" }, { "cooperatorId", "7" }, { "accessToken", "t x" } };
            // The base string is the method, the encoded path and the encoded, key-sorted query
            // joined by &; inside the query, = and & themselves become %3D and %26.
            string baseString = "POST&%2Fshop%2FgetShopCategory.xhtml&accessToken%3Dt%20x%26cooperatorId%3D7%26uin%3D7";
            // The HMAC key is the secret followed by "&", and the digest is compared as Base64,
            // not hex.
            string expected = Convert.ToBase64String(new HMACSHA1(Encoding.UTF8.GetBytes("s&")).ComputeHash(Encoding.UTF8.GetBytes(baseString)));
            Assert.Equal(expected, QQBuySdk.Util.QQBuyUtils.SignRequest("POST", "/shop/getShopCategory.xhtml", parameters, "s"));

            // errorCode 0 marks success; each shopCategory element under categoryList becomes one
            // entry.
            var ok = new QQBuySdk.Parser.QQBuyXmlParser<QQBuySdk.Response.GetShopCategoryResponse>().Parse(
                "<Response><errorCode>0</errorCode><categoryList><shopCategory><categoryId>5</categoryId><pcategoryId>1</pcategoryId><categoryName>上衣</categoryName></shopCategory></categoryList></Response>");
            Assert.False(ok.IsError);
            Assert.Equal(5L, ok.CategoryList.Single().CategoryId);
            Assert.Equal("上衣", ok.CategoryList.Single().CategoryName);

            // Any errorCode other than 0 makes the result an error, and errorMessage is copied out
            // unchanged.
            var error = new QQBuySdk.Parser.QQBuyXmlParser<QQBuySdk.Response.GetShopCategoryResponse>().Parse("<Response><errorCode>401</errorCode><errorMessage>accessToken无效</errorMessage></Response>");
            Assert.True(error.IsError);
            Assert.Equal("accessToken无效", error.ErrorMessage);
        }

        /// <summary>
        /// Upper-case hex, two digits per byte in order: bytes 0x0A, 0xFF give "0AFF".
        /// </summary>
        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("X2")));
        }
    }
}

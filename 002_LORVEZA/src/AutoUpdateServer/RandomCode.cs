/*
 * Two integer enums map Chinese administrative regions, named in Chinese, to numeric codes.
 * ProvinceCode gives each province-level region a two-digit value. CityCode gives cities
 * four-digit values whose first two digits equal their province's value, for example 深圳市 = 4403
 * under 广东省 = 44. Cities that are province-level regions keep their two-digit value.
 */
namespace AutoUpdateServer
{

    /// <summary>
    /// 省级行政区代码
    /// </summary>
    public enum ProvinceCode : int
    {
        /// <summary>
        /// Values have gaps (15 is followed by 21). Casting an int such as 16 to ProvinceCode gives
        /// a value with no name, and Enum.IsDefined tells such values apart.
        /// </summary>
        北京市 = 11,
        天津市 = 12,
        河北省 = 13,
        山西省 = 14,
        内蒙古自治区 = 15,
        辽宁省 = 21,
        吉林省 = 22,
        黑龙江省 = 23,
        上海市 = 31,
        江苏省 = 32,
        浙江省 = 33,
        安徽省 = 34,
        福建省 = 35,
        江西省 = 36,
        山东省 = 37,
        河南省 = 41,
        湖北省 = 42,
        湖南省 = 43,
        广东省 = 44,
        广西壮族自治区 = 45,
        海南省 = 46,
        重庆市 = 50,
        四川省 = 51,
        贵州省 = 52,
        云南省 = 53,
        西藏自治区 = 54,
        陕西省 = 61,
        甘肃省 = 62,
        青海省 = 63,
        宁夏回族自治区 = 64,
        新疆维吾尔自治区 = 65,
        台湾省 = 71,
        香港特别行政区 = 81,
        澳门特别行政区 = 82
    }

    /// <summary>
    /// 地市级行政区代码
    /// </summary>
    public enum CityCode : int
    {
        /// <summary>
        /// These members repeat their ProvinceCode value, so (int)CityCode.北京市 ==
        /// (int)ProvinceCode.北京市 == 11. For four-digit cities, integer division by 100 gives the
        /// province, as in 4403 / 100 = 44.
        /// </summary>
        北京市 = 11,
        天津市 = 12,
        石家庄市 = 1301,
        太原市 = 1401,
        呼和浩特市 = 1501,
        沈阳市 = 2101,
        长春市 = 2201,
        哈尔滨市 = 2301,
        上海市 = 31,
        南京市 = 3201,
        杭州市 = 3301,
        合肥市 = 3401,
        福州市 = 3501,
        南昌市 = 3601,
        济南市 = 3701,
        郑州市 = 4101,
        武汉市 = 4201,
        长沙市 = 4301,
        广州市 = 4401,
        韶关市 = 4402,
        深圳市 = 4403,
        珠海市 = 4404,
        汕头市 = 4405,
        佛山市 = 4406,
        江门市 = 4407,
        湛江市 = 4408,
        茂名市 = 4409,
        肇庆市 = 4412,
        惠州市 = 4413,
        梅州市 = 4414,
        汕尾市 = 4415,
        河源市 = 4416,
        阳江市 = 4417,
        清远市 = 4418,
        东莞市 = 4419,
        中山市 = 4420,
        潮州市 = 4451,
        揭阳市 = 4452,
        云浮市 = 4453,
        南宁市 = 4501,
        海口市 = 4601,
        香港特别行政区 = 81,
        澳门特别行政区 = 82,
        成都市 = 5101,
        贵阳市 = 5201,
        昆明市 = 5301,
        西安市 = 6101,
        兰州市 = 6201,
        西宁市 = 6301,
        银川市 = 6401,
        乌鲁木齐市 = 6501,
        /// <summary>
        /// It is listed out of numeric order, which has no effect because every member has an
        /// explicit value.
        /// </summary>
        拉萨市 = 5401
    }
}

namespace SopSDK.BizContent
{
    //菜单列表
    public class OrghomeMenuItem
    {
        //序号  字符串  N  1  
        public int menu_no { get; set; }

        //菜单名称  字符串  N  8个汉字，大小写字母均按1个计算 
        public string menu_name { get; set; }

        //图标网址  字符串  Y  图标网址，可通过通用图片上传接口进行获取。 
        public string icon_url { get; set; }

        //菜单网址  字符串  N  嵌入H5网址 
        public string menu_url { get; set; }
		
		//语言类型标识  字符串  Y  标识英文菜单 
        public string language_flag;
    }
}

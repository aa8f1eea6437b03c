/*
 * Replaces text through _dic. A property in category 基本信息 is shown under "\t圆", and a display name
 * equal to 基本信息 gets that same text. All other text falls back to its attribute value.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SigmaDrawerElement.Descriptor
{
    public class DrawerEllipseDescriptor : BaseTypeDescriptor
    {
        //对于需要分类的属性自定义称自定义的dic
        //如"名称": "字符分组2"
        //  key指的是原属性的目录名称 value指的是新属性的目录名称(用于设置界面显示)
        Dictionary<string, string> _dic = new Dictionary<string, string>()
        {
            {"基本信息","\t圆" }
        };

        public DrawerEllipseDescriptor(ICustomTypeDescriptor descriptor) : base(descriptor)
        {

        }

        protected override bool TryGetCategory(ProxyPropertyDescriptor ppd, out string value)
        {
            return _dic.TryGetValue(ppd.BaseCategory, out value);
        }

        protected override bool TryGetDisplayName(ProxyPropertyDescriptor ppd, out string value)
        {
            return _dic.TryGetValue(ppd.BaseDisplayName, out value);
        }
    }

}

/*
 * XmlSerializer models for a shop function file whose root element is config. Each shopfuncon
 * child becomes one ShopFunConModel carrying ZendazoName, ShopId, Fun and an IsEnable flag. The
 * execType and funList elements sit beside those entries as settings for the whole file.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DortaRo.Common.ShopFunCon
{
    [XmlRoot("config")]
    public class ShopFunConModelCollection
    {
        private List<ShopFunConModel> _listShopFun;
        private string _execType;
        private List<string> _funList;
        /// <summary>
        /// XmlElement on the list means shopfuncon items appear directly under config, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("shopfuncon")]
        public List<ShopFunConModel> listShopFun
        {
            get
            {
                return _listShopFun;
            }
            set
            {
                _listShopFun = value;
            }
        }
        public string execType
        {
            get
            {
                return _execType;
            }
            set
            {
                _execType = value;
            }
        }
        /// <summary>
        /// Without attributes, this serializes as a funList element holding one string child per
        /// entry.
        /// </summary>
        public List<string> funList
        {
            get
            {
                return _funList;
            }
            set
            {
                _funList = value;
            }
        }
    }

    public class ShopFunConModel
    {
        private string _ZendazoName;
        private string _ShopId;
        private string _Fun;
        private bool _IsEnable;
        public string ZendazoName
        {
            get
            {
                return _ZendazoName;
            }
            set
            {
                _ZendazoName = value;
            }
        }
        public string ShopId
        {
            get
            {
                return _ShopId;
            }
            set
            {
                _ShopId = value;
            }
        }
        public string Fun
        {
            get
            {
                return _Fun;
            }
            set
            {
                _Fun = value;
            }
        }
        /// <summary>
        /// XmlSerializer reads this from the text true or false (or 1 and 0); a missing element
        /// leaves it false.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return _IsEnable;
            }
            set
            {
                _IsEnable = value;
            }
        }
    }
}

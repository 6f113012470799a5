/*
 * Plain holder for a signed-in user's account values. Every field is read and written through a
 * property with no checks, so callers decide what the strings mean and parse them.
 */
using System;

namespace QuadeZo.Model
{
    /// <summary>
    /// Values are held as strings even where they stand for dates or day counts, so Appe, Day and
    /// Pause are parsed, if at all, by whoever reads them.
    /// </summary>
    public class UserModel
    {
        #region 实体
        private string _UserName = null;//登录帐号（卡密/合伙人账户/） ，为需要判断的条件
        private string _Password = null;//登录密码  ，为需要判断的条件
        private string _Type = null;//加速类型 各类客户端主区分
        private string _TypeName = null;
        private string _Place = null;//准备去往的地方  3客户端用

        /// <summary>
        /// 到期时间  有过期判断
        /// </summary>
        private string _Appe = null;
        private string _Day = null;//共充值时间 主要给卡密和合伙人客户端使用
        private string _Pause = null;//暂时时间 主要给卡密客户端使用
        /// <summary>
        /// Only the two int fields get defaults: DisConnLink starts at 60 * 20 = 1200 and LinkTime
        /// at 60 * 5 = 300, while every string field starts null.
        /// </summary>
        private int _DisConnLink = 60 * 20;//断线延时判断
        private int _LinkTime = 60 * 5;//轮训检测时间
        private string _IsPass = null;//代表卡密和合作人将不取得在战报分析的统计和积分的计算
        /// <summary>
        /// Properties store and return the field as it is, so null or empty values pass through
        /// unchanged.
        /// </summary>
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        public string TypeName
        {
            get
            {
                return _TypeName;
            }
            set
            {
                _TypeName = value;
            }
        }
        public string Place
        {
            get
            {
                return _Place;
            }
            set
            {
                _Place = value;
            }
        }
        public string Appe
        {
            get
            {
                return _Appe;
            }
            set
            {
                _Appe = value;
            }
        }
        public string Day
        {
            get
            {
                return _Day;
            }
            set
            {
                _Day = value;
            }
        }

        public string Pause
        {
            get
            {
                return _Pause;
            }
            set
            {
                _Pause = value;
            }
        }
        public string IsPass
        {
            get
            {
                return _IsPass;
            }
            set
            {
                _IsPass = value;
            }
        }
        /// <summary>
        /// Expression-bodied accessors over the two int fields; zero or negative values are
        /// accepted as set.
        /// </summary>
        public int DisConnLink { get => _DisConnLink; set => _DisConnLink = value; }
        public int LinkTime { get => _LinkTime; set => _LinkTime = value; }
        #endregion
    }
}

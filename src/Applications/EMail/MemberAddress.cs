/*
 * Builds a mail member's profile from the shared member XML tree and a per-member mail-size table.
 * The id constructors parse the id as a Guid and find the element whose ID attribute equals the
 * given string. They then take its name and a slash-joined path of Name attributes from the root
 * down, and load or create the size record. An existing size row is copied; otherwise sizes come
 * from MailHelper and are inserted, and the properties keep the computed values even if the insert
 * fails. The parameterless constructor leaves every field at its default.
 */
using System;
using System.Linq;
using System.Data.SqlTypes;
using System.Xml.Linq;

namespace Applications.EMail
{
    public class MemberAddress
    {
        /// <summary>
        /// Member tree searched by ID attribute when an instance is built from an id.
        /// </summary>
        private static XElement LocalMemberCache
        {
            get
            {
                return JALSALIA.Extensions.Member.Members;
            }
        }
        //成员ID
        public Guid MemID
        {
            get
            {
                return _MemID;
            }
            set
            {
                _MemID = value;
            }
        }
        private Guid _MemID = Guid.Empty;
        public string MemberDeptPath
        {
            get
            {
                return _MemberDeptPath;
            }
            set
            {
                _MemberDeptPath = value;
            }
        }
        private string _MemberDeptPath = string.Empty;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        private string _Name = string.Empty;
        //邮箱大小=收发最大
        public long BoxMaxSize
        {
            get
            {
                return _BoxMaxSize;
            }
            set
            {
                _BoxMaxSize = value;
            }
        }
        /// <summary>
        /// Default of 100 × 1024 × 1024. Only the parameterless constructor keeps it, since the id
        /// constructors overwrite it in SetUserSize.
        /// </summary>
        private long _BoxMaxSize = 104857600L;
        //已用空间,已用空间=已收邮件+已发送邮件
        public long BoxUseSize
        {
            get
            {
                return _BoxUseSize;
            }
            set
            {
                _BoxUseSize = value;
            }
        }
        private long _BoxUseSize = 0;
        //可用空间=收发最大空间-已用空间
        public long BoxUnuseSize
        {
            get
            {
                return _BoxUnuseSize;
            }
            set
            {
                _BoxUnuseSize = value;
            }
        }
        private long _BoxUnuseSize = 0;
        //发邮件时可修改，单连接到邮件服务器时的站点地址，当成员不是本地成员时端用它
        public string Host
        {
            get
            {
                return _Host;
            }
            set
            {
                _Host = value;
            }
        }
        private string _Host = string.Empty;
        //发邮件时可以修改
        //该成员使用那个城市的邮件服务器，说明该成员不是本城市成员
        public string CityCode
        {
            get
            {
                return _CityCode;
            }
            set
            {
                _CityCode = value;
            }
        }
        private string _CityCode = string.Empty;
        //发邮件是可以修改
        //该成员是否本地成员,false说明该成员是外地成员；外地成员只能发邮件，不能接收
        public bool IsLocalMember
        {
            get
            {
                return _IsLocalMember;
            }
            set
            {
                _IsLocalMember = value;
            }
        }
        private bool _IsLocalMember = true;

        public string Number
        {
            get
            {
                return _Number;
            }
        }
        private string _Number = string.Empty;
        /// <summary>
        /// 获取成员邮箱最大容量
        /// </summary>
        /// <returns></returns>
        private long GetDefaultSize()
        {
            return MailHelper.GetMemberMailBoxMaxSize(MemID);
        }
        /// <summary>
        /// 获取已使用邮箱大小
        /// </summary>
        /// <returns>返回已使用邮箱大小，已收到邮件和发送出去邮件之和</returns>
        private long GetMemberMailBoxUseSize()
        {
            return MailHelper.GetMemberMailBoxUseSize(MemID);
        }
        /// <summary>
        /// 获取可用空间，可用空间=收发最大空间-已用空间
        /// </summary>
        /// <returns></returns>
        private long GetMemberMailBoxUnuseSize()
        {
            long useSize = 0;
            long unUse = GetDefaultSize() - GetMemberMailBoxUseSize();
            // The difference goes negative when usage exceeds the maximum, and that case returns
            // 0; for example, 100 − 120 = −20 gives 0.
            if (unUse > 0)
                useSize = unUse;
            return useSize;
        }

        /// <summary>
        /// 设置当前登录用户邮箱空间大小
        /// </summary>
        private void SetUserSize()
        {
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {

                //检查当前用户的邮件容量是否存在，不存在则添加，存在则更新
                App_Mail_Size size = context.App_Mail_Size.FirstOrDefault(it => it.MemberID == MemID);
                if (size != null)
                {
                    BoxMaxSize = size.MaxSize;
                    BoxUseSize = size.UseSize;
                    BoxUnuseSize = size.UnuseSize;
                }
                else
                {
                    //添加新的内容
                    App_Mail_Size size1 = new App_Mail_Size();
                    size1.MemberID = MemID;
                    size1.MaxSize = GetDefaultSize();
                    size1.UseSize = GetMemberMailBoxUseSize();
                    // Same clamp as GetMemberMailBoxUnuseSize: negative free space is stored as 0.
                    size1.UnuseSize = (size1.MaxSize - size1.UseSize) < 0 ? 0 : size1.MaxSize - size1.UseSize;
                    BoxMaxSize = size1.MaxSize;
                    BoxUseSize = size1.UseSize;
                    BoxUnuseSize = size1.UnuseSize;
                    // The properties were set before the insert, so they hold the computed sizes
                    // even if SubmitChanges fails. The exception is swallowed and no row exists,
                    // so the next construction for this member computes and inserts again.
                    context.App_Mail_Size.InsertOnSubmit(size1);
                    try
                    {
                        context.SubmitChanges();
                    }
                    catch (Exception)
                    {
                        //添加记录时出错
                    }
                }

            }
        }

        public MemberAddress()
        { 
        
        }
        public MemberAddress(string ID)
        {
            InitMemberAddress(ID);
        }
        public MemberAddress(Guid ID)
        {
            InitMemberAddress(ID.ToString());
        }

        private void InitMemberAddress(string ID)
        {
            //设置成员ID
            Guid IDtemp = new Guid(ID);

            // The Guid parse above throws FormatException for a malformed id before any lookup.
            // The lookup then compares the raw string, so the id must match the tree's ID text
            // exactly. The Guid constructor passes the lowercase hyphenated form.
            _MemID = IDtemp;//设置成员的ID
            // Every element reached before a match needs an ID attribute, since .Value is read on
            // each one.
            var localMember = LocalMemberCache.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID").Value == ID);//取得当前成员的LinqXElement
            // An id with no matching element ends construction with an exception, so an instance
            // built from an id has a member in the tree.
            if (localMember != null)
            {
                _Name = localMember.Attribute("Name").Value;
                // AncestorsAndSelf runs from the member up to the root, so it is reversed to give
                // a root-first path. For example, Root, Sales, member gives "Root/Sales/member".
                // Every ancestor needs a Name attribute.
                var memDeptPath = localMember.AncestorsAndSelf().Select(it => it.Attribute("Name").Value);
                _MemberDeptPath = string.Join("/", memDeptPath.Reverse().ToArray()); 
                // Runs after _MemID is set, because the size lookup and MailHelper calls key on
                // MemID.
                SetUserSize();
            }
            else throw new Exception("邮件成员构建失败!");
        }
    }
}

/*
 * Builds the login request and reads its reply. RequestLogin takes a username and keeps only a
 * salted hash of the password. ResponseLogin carries the session tid and role, and Logined judges
 * success from error_code.
 */
using MyTool;

namespace CloudDataTool
{
    /// <summary>
    /// 登录请求
    /// </summary>
    public class RequestLogin
    {
        /// <summary>
        /// Leaves username and pwd null; only login_from has a value.
        /// </summary>
        public RequestLogin()
        {
        }
        public RequestLogin(string username, string pwd)
        {
            body.username = username;
            // The plain password is not kept; pwd holds the hash from GetEncryptedPassword.
            body.pwd = GetEncryptedPassword(pwd);
        }

        /// <summary>
        /// 登录动作命令
        /// </summary>
        public string action_cmd { get; set; } = "login";
        public string seq_id { get; set; } = "1";
        public string version { get; set; } = "1.0";

        public Body body = new Body();

        public class Body
        {
            /// <summary>
            /// 用户名
            /// </summary>
            public string username { get; set; }
            /// <summary>
            /// 密码
            /// </summary>
            public string pwd { get; set; }
            /// <summary>
            /// 固定值web
            /// </summary>
            public string login_from { get; set; } = "web";
        }

        /// <summary>
        /// 得到加密后的密码
        /// </summary>
        /// <param name="plaintext"></param>
        /// <returns></returns>
        public static string GetEncryptedPassword(string plaintext)
        {
            // The salt is hashed on its own, then appended to the plaintext, and the whole is
            // hashed again, giving MD5Encrypt(plaintext + MD5Encrypt(salt)). Any change here gives
            // different pwd values for the same password.
            string md5Salt = MyTools.MD5Encrypt("abcdef");//添加盐
            return MyTools.MD5Encrypt(plaintext + md5Salt);
        }
    }

    class ResponseLogin
    {
        public Body body { get; set; }
        public string seq_id { get; set; }
        public string error_code { get; set; }

        public bool Logined {
            // Exact string comparison: only "200" counts, and a null error_code gives false.
            get { return error_code == "200"; }
        }

        public class Body
        {
            /// <summary>
            /// 登录账号会话号
            /// </summary>
            public string tid { get; set; }

            /// <summary>
            /// 未知用处
            /// </summary>
            public string parent_id { get; set; }

            /// <summary>
            /// 登录账号的权限，member：普通成员 super_admin：超级管理员 other区域管理员
            /// </summary>
            public string role { get; set; }
        }
    }



}

using System.Linq;
using System.Runtime.Serialization;
namespace GeoWcfLibrary.basic
{
    public class User
    {
        // Right user and password: logs out when logged in on this phone, else logs in on it.
        public Result Check(string phone, string user, string pswd)
        {
            Result re = Db.Query<Result>("UPDATE users SET phone = CASE WHEN phone = @p0 THEN NULL ELSE @p0 END"
                + " WHERE user_id = @p1 AND pswd = @p2"
                + " RETURNING true AS success, CASE WHEN phone IS NULL THEN 'logout' ELSE 'login' END AS msg", phone, user, pswd).FirstOrDefault();
            return re ?? new Result { Success = false, Msg = "wrong user or password" };
        }
    }

    [DataContract]
    public class Result
    {
        [DataMember] public bool Success { get; set; }
        [DataMember] public string Msg { get; set; }
        [DataMember] public string Data { get; set; }
    }
}

/*
 * Reports one day of daily_log entries: the raw rows, counts and hours per user and status, hours
 * per user, and hours per department of a customer. Every query reuses the OnDay filter and the
 * Hours expression. Each passes the day string as @p0, which PostgreSQL casts to a date, so a
 * value that is not a date fails in the database.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GeoWcfLibrary.basic;
namespace GeoWcfLibrary
{
    public class DailyLogDataPro
    {
        // The daily_log rows that start on day @p0 (yyyy-MM-dd), and their hours.
        internal const string OnDay = " FROM daily_log WHERE start_time::date = CAST(@p0 AS date)";
        /// <summary>
        /// Sums the intervals, takes their seconds and divides by 3600: entries of 1h30m and 1h30m
        /// give 10800 s, so 3. An entry with no end_time adds null, which sum skips. If all entries
        /// are open the result is null and the Hours property stays 0.
        /// </summary>
        internal const string Hours = "extract(epoch FROM sum(end_time - start_time)) / 3600 AS hours";

        public List<DailyLogObj> GetList(string data)
        {
            List<DailyLogObj> re = Db.Query<DailyLogObj>("SELECT user_id, status, start_time, end_time" + OnDay + " ORDER BY user_id, start_time", data);
            return re;
        }
    }

    [DataContract]
    public class DailyLogObj
    {
        [DataMember] public string UserId { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public DateTime StartTime { get; set; }
        /// <summary>
        /// Null while an entry has no end_time, as the reader leaves null columns unset.
        /// </summary>
        [DataMember] public DateTime? EndTime { get; set; }
    }

    public class DailyLogSumPro
    {
        public List<DailyLogSumObj> GetList(string data)
        {
            // count(*) also counts open entries, which add nothing to the hours, so count and
            // hours can disagree.
            List<DailyLogSumObj> re = Db.Query<DailyLogSumObj>("SELECT user_id, status, count(*) AS count, " + DailyLogDataPro.Hours
                + DailyLogDataPro.OnDay + " GROUP BY user_id, status ORDER BY user_id, status", data);
            return re;
        }
    }

    [DataContract]
    public class DailyLogSumObj
    {
        [DataMember] public string UserId { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public int Count { get; set; }
        [DataMember] public double Hours { get; set; }
    }

    public class DailySumTimePro
    {
        public List<DailySumTimeObj> GetList(string data)
        {
            List<DailySumTimeObj> re = Db.Query<DailySumTimeObj>("SELECT user_id, " + DailyLogDataPro.Hours
                + DailyLogDataPro.OnDay + " GROUP BY user_id ORDER BY user_id", data);
            return re;
        }

        // The hours per department of the customer, through each user's department.
        public List<DDailySumTimeObj> GetSumTimeList(string custId, string data)
        {
            // The inner joins drop users without a department and departments with no entries that
            // day. The day is @p0 and the customer @p1, the reverse of the method's parameter
            // order.
            List<DDailySumTimeObj> re = Db.Query<DDailySumTimeObj>("SELECT d.dept_id, d.dept_name, " + DailyLogDataPro.Hours
                + " FROM dept d JOIN users u ON u.dept_id = d.dept_id JOIN daily_log l ON l.user_id = u.user_id"
                + " WHERE l.start_time::date = CAST(@p0 AS date) AND d.cust_id = @p1 GROUP BY d.dept_id, d.dept_name ORDER BY d.dept_id", data, custId);
            return re;
        }
    }

    [DataContract]
    public class DailySumTimeObj
    {
        [DataMember] public string UserId { get; set; }
        [DataMember] public double Hours { get; set; }
    }

    [DataContract]
    public class DDailySumTimeObj
    {
        [DataMember] public string DeptId { get; set; }
        [DataMember] public string DeptName { get; set; }
        [DataMember] public double Hours { get; set; }
    }
}

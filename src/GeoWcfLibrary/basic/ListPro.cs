/*
 * Lists every customer, and the departments of one customer, each ordered by id. The department
 * list takes the customer id as @p0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace GeoWcfLibrary.basic
{
    public class CustomerListPro
    {
        public List<CustomerObj> GetList()
        {
            List<CustomerObj> re = Db.Query<CustomerObj>("SELECT cust_id, cust_name FROM customer ORDER BY cust_id");
            return re;
        }
    }

    [DataContract]
    public class CustomerObj
    {
        [DataMember] public string CustId { get; set; }
        [DataMember] public string CustName { get; set; }
    }

    public class DepartListPro
    {
        public List<DepartObj> GetList(string custId)
        {
            // An unknown customer gives an empty list, not null.
            List<DepartObj> re = Db.Query<DepartObj>("SELECT dept_id, dept_name FROM dept WHERE cust_id = @p0 ORDER BY dept_id", custId);
            return re;
        }
    }

    [DataContract]
    public class DepartObj
    {
        [DataMember] public string DeptId { get; set; }
        [DataMember] public string DeptName { get; set; }
    }
}

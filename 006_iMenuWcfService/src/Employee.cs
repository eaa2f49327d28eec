/*
 * Defines two WCF data contracts, an employee record and a cook style, and each is filled through
 * constructors that copy arguments into serialized properties. CookStyle normalizes its inputs:
 * the Guid id becomes a lowercase string and the name is trimmed, while Employee stores every
 * argument as given.
 */
using System;
using System.Runtime.Serialization;

namespace iMenuWcfService
{
    [DataContract]
    public class Employee
    {
        [DataMember]
        public virtual string EmployeeId { get; set; }
        [DataMember]
        public virtual string WorkNo { get; set; }
        [DataMember]
        public virtual string Gender { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string iPadId { get; set; }
        /// <summary>
        /// Copies each argument straight into its property with no checks, so null strings stay
        /// null.
        /// </summary>
        public Employee(string employeeId, string workNo, string gender, string title, string name, string confirmCode, string iPadId)
        {
            this.EmployeeId = employeeId;
            this.ConfirmCode = confirmCode;
            this.Gender = gender;
            this.Name=name;
            this.Title=title;
            this.WorkNo=workNo;
            this.iPadId = iPadId;
        }
    }
    [DataContract]
    public class CookStyle
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string CookStyleId { get; set; }
        [DataMember]
        public virtual int OrderNo { get; set; }
        [DataMember]
        public virtual int DishNum { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }

        [DataMember]
        public virtual System.Collections.Generic.List<CookStyleEx> CookStyleExs { get; set; }

        public CookStyle(Guid cookStyleId, string name, int orderNo, int dishNum, string comment)
        {
            // The id is stored as the hyphenated Guid string, lowercased.
            this.CookStyleId = cookStyleId.ToString().ToLower();
            // Trim strips surrounding whitespace, so " Steamed " becomes "Steamed"; a null name
            // throws NullReferenceException here.
            this.Name = name.Trim();
            this.OrderNo = orderNo;
            this.DishNum = dishNum;
            this.Comment = comment;
        }
        /// <summary>
        /// Same as the first constructor, but it also stores the given CookStyleEx list by
        /// reference; the first constructor leaves CookStyleExs null.
        /// </summary>
        public CookStyle(Guid cookStyleId, string name, int orderNo, int dishNum, string comment,
            System.Collections.Generic.List<CookStyleEx> cookStyleExs)
        {
            this.CookStyleId = cookStyleId.ToString().ToLower();
            this.Name = name.Trim();
            this.OrderNo = orderNo;
            this.DishNum = dishNum;
            this.Comment = comment;
            this.CookStyleExs = cookStyleExs;
        }
    }
}

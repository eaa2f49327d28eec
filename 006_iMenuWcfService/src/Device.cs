/*
 * Defines the WCF data contracts a tablet exchanges with the service: the device record, its
 * restaurant with names per language, the restaurant's areas, the welcome page layout and
 * downloadable documents. Department and Area take Guid keys in their constructors and store them
 * as strings. Department nests one DepartmentEx per language. DataContractSerializer builds
 * objects without running constructors, so instances read from incoming messages get only the
 * members present in the message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService
{
    /// <summary>
    /// A registered tablet.
    /// </summary>
    [DataContract]
    public class Device
    {
        [DataMember]
        public virtual string DeviceId { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string DeviceNo { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string TouchUdid { get; set; }
        /// <summary>
        /// Holds the restaurant as a code string, not as a nested Department.
        /// </summary>
        [DataMember]
        public virtual string DepartmentCode { get; set; }
    }

    /// <summary>
    /// The restaurant of a tablet, with its name in every language.
    /// </summary>
    [DataContract]
    public class Department
    {
        [DataMember]
        public virtual string DepartmentId { get; set; }
        [DataMember]
        public virtual string ID { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        /// <summary>
        /// Holds the per-language names; the single Name above is kept separately from them.
        /// </summary>
        [DataMember]
        public virtual List<DepartmentEx> DepartmentExs { get; set; }

        /// <summary>
        /// Guid.ToString() with no format gives the hyphenated 36-character form, and that string
        /// is what the DepartmentId member carries.
        /// </summary>
        public Department(Guid departmentId, string id, string name, string code, List<DepartmentEx> departmentExs)
        {
            this.DepartmentId = departmentId.ToString();
            this.ID = id;
            this.Name = name;
            this.Code = code;
            this.DepartmentExs = departmentExs;
        }
    }

    [DataContract]
    public class DepartmentEx
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }

        /// <summary>
        /// Plain assignment with no checks, so a null name or language passes through unchanged.
        /// </summary>
        public DepartmentEx(string name, string languageId)
        {
            this.Name = name;
            this.LanguageId = languageId;
        }
    }

    /// <summary>
    /// An area (room, floor) of the restaurant.
    /// </summary>
    [DataContract]
    public class Area
    {
        [DataMember]
        public virtual string AreaId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Code { get; set; }

        /// <summary>
        /// Converts the key the same way as Department, into the hyphenated 36-character form.
        /// </summary>
        public Area(Guid areaId, string name, string code)
        {
            this.AreaId = areaId.ToString();
            this.Name = name;
            this.Code = code;
        }
    }

    /// <summary>
    /// The welcome page a tablet shows.
    /// </summary>
    [DataContract]
    public class WelcomePage
    {
        [DataMember]
        public virtual string Title { get; set; }
        /// <summary>
        /// Colours and positions are sent as plain ints, with no conversion done here.
        /// </summary>
        [DataMember]
        public virtual int TitleColor { get; set; }
        [DataMember]
        public virtual int TitleLeft { get; set; }
        [DataMember]
        public virtual int TitleTop { get; set; }
        /// <summary>
        /// An array, so the body text travels as separate strings rather than one block.
        /// </summary>
        [DataMember]
        public virtual string[] Content { get; set; }
        [DataMember]
        public virtual int ContentColor { get; set; }
        [DataMember]
        public virtual int ContentLeft { get; set; }
        [DataMember]
        public virtual int ContentTop { get; set; }
        [DataMember]
        public virtual string ImageFile { get; set; }
    }

    /// <summary>
    /// A document the tablets can download.
    /// </summary>
    [DataContract]
    public class DocFile
    {
        [DataMember]
        public virtual string FileName { get; set; }
        [DataMember]
        public virtual string Url { get; set; }
    }
}

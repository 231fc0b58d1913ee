using System;

namespace NoahDataObjects
{
    /// <summary>
    /// Patient as the service side holds it. Util converts it to and from the Noah4Patient that
    /// travels to the client; the members carry the same names and types as its fields.
    /// </summary>
    public class Patient
    {
        public int      ID { get; set; }
        public Int16    ActivePatient { get; set; }
        public Guid     PatientGUID { get; set; }
        public string   PatientNo { get; set; }
        public string   FirstName { get; set; }
        public string   LastName { get; set; }
        public string   MiddleName { get; set; }
        public Int16    Gender { get; set; }
        public DateTime BirthDate { get; set; }
        public string   Address1 { get; set; }
        public string   Address2 { get; set; }
        public string   Address3 { get; set; }
        public DateTime CreateDate { get; set; }
        public string   Salutation { get; set; }
        public string   Zip { get; set; }
        public string   City { get; set; }
        public string   CreatedBy { get; set; }
        public string   Title { get; set; }
        public string   Province { get; set; }
        public string   Country { get; set; }
        public string   HomePhone { get; set; }
        public string   WorkPhone { get; set; }
        public string   SSNumber { get; set; }
        public string   EMail { get; set; }
        public string   Insurance1 { get; set; }
        public string   Insurance2 { get; set; }
        public string   Referral { get; set; }
        public string   Physician { get; set; }
        public string   MobilePhone { get; set; }
        public string   Other1 { get; set; }
        public string   Other2 { get; set; }
        public DateTime LastModifiedDate { get; set; }
    }
}

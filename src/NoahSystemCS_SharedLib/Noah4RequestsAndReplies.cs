/*
 * Data-transfer classes that client and server exchange for logins, users, patients, actions,
 * configuration, notifications, patient groups and duplicate-patient merging. They hold only
 * fields and auto-properties, plus a few default values set by initializers or constructors, and
 * have no behaviour of their own. Every class except Constants is marked [Serializable], so
 * instances can go through binary serialization. Noah4Patient also maps each field to a short XML
 * element name for XmlSerializer. Util converts Noah4LoginSystemInf and Noah4Patient to and from
 * their NoahDataObjects counterparts, and it supplies the DefaultUserID that Noah4LoginSystemInf
 * starts with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NoahDataInterfacesExt;
using NoahDataObjects;
using System.Xml.Serialization;
using BackEndSystemConnector;

namespace NoahSystemCS_SharedLib
{
    //class to define system commands from client to server
    [Serializable]
    public class Noah4SystemCommand
    {
        public Noah4SystemCommandEnum Command { get; set; }
        public bool SkipSendEvent=false;
        /// <summary>
        /// Data is typed object, so any value placed here must itself be serializable, or
        /// serializing the whole command fails. It stays null unless the sender sets it.
        /// </summary>
        public object Data = null;
    }

    /* Authentication login*/
    [Serializable]
    public class Noah4ValidateUserReply
    {
        public Noah4User User { get; set; }
        public ValidateUserResult Result { get; set; }

        /// <summary>
        /// A reply starts with no user and a Failure result, so a reply whose fields are never
        /// filled in reads as a failed validation rather than a success.
        /// </summary>
        public Noah4ValidateUserReply()
        {
            User = null;
            Result = ValidateUserResult.Failure;
        }
    }

    [Serializable]
    public class Noah4ValidateUser
    {
        public string UserName { get; set; }

        public int PasswordHashCode { get; set; }

        public bool ValidatePassword { get; set; }

        /// <summary>
        /// OptionalField with VersionAdded 2 lets binary deserialization accept streams that lack
        /// this field, which then stays null. OptionalFieldAttribute is valid only on fields, so
        /// this member must stay a field and not become a property.
        /// </summary>
        [OptionalField(VersionAdded= 2)]
        public string PasswordClientHash;
    }

    [Serializable]
    public class Noah4ValidateUserSingleSignOn : Noah4ValidateUser
    {
        /// <summary>
        /// Holds the sign-on provider data on top of the inherited user name and password members,
        /// so one request type can carry both kinds of login.
        /// </summary>
        public LoginProvider LoginProvider { get; set; }
        public string[] ProviderKeys { get; set; }
        public RoleID Role { get; set; }
    }

    [Serializable]
    public class Noah4ManageSingleSignOnID
    {
        public int UserID { get; set; }
        public LoginProvider LoginProvider { get; set; }
        public string[] ProviderKeys { get; set; }
        public bool DeleteID { get; set; }
    }

    [Serializable]
    public class Noah4LoginSystemReply
    {
        /// <summary>
        /// Both members are plain public fields; LoginSystemEnabled starts false and DefaultUserID
        /// starts at 0.
        /// </summary>
        public bool LoginSystemEnabled = false;
        public int DefaultUserID;
    }

    [Serializable]
    public class Noah4LoginSystemInf
    {
        public bool LoginSystemEnabled = false;
        public int LockAccountAfterBadAtempts;
        public bool PasswordNeverExpires = false;
        public int PasswordExpiresAfter;
        public bool ForcePasswordChange;
        public bool PasswordReminder;
        public bool ForceStrongPassword = false;
        public bool UseNoahLogin = false;
        public bool UseActiveDirectory = false;
        public bool UseOpenID = false;
        public string OpenIDClientId;
        public string OpenIDResource;
        public string OpenIDAuthority;
        public string OpenIDRedirectUrl;
        public string RoleOrGroupAdministrator;
        public string RoleOrGroupLevel1User;
        public string RoleOrGroupLevel2User;
        public bool AllowCreateUserAtLogon = false;
        /// <summary>
        /// Util.FromNoah4LoginSystemInf and Util.ToNoah4LoginSystemInf copy every member from
        /// LoginSystemEnabled down to RequireExportNote. Adding a member here also needs both of
        /// those methods changed.
        /// </summary>
        public bool RequireExportPassword;
        public bool RequireExportNote;
        /// <summary>
        /// Defaults to Util.DefaultUserID.
        /// </summary>
        public int DefaultUserID = Util.DefaultUserID;
        /// <summary>
        /// SaveData, NoahUsers, NoahUserRoles and DefaultUserID are not part of the Util
        /// conversions. Converting to LoginSystemInf drops them, and converting back gives SaveData
        /// false, null arrays and DefaultUserID reset to Util.DefaultUserID.
        /// </summary>
        public bool SaveData;
        public Noah4User[] NoahUsers;
        public Noah4UserRole[] NoahUserRoles;
    }
    /*Noah4LogicUser GetUser*/
    [Serializable]
    public class Noah4User
    {
        public int              ID;
        public string           Initials;
        /// <summary>
        /// When Util.CreateNoah4ServiceAppUser builds a user, this holds the output of
        /// PasswordHash.CreateServerHash, a colon-separated version, iteration count, salt and hash
        /// string, and not a plain password.
        /// </summary>
        public string           Password;
        public System.DateTime  CreateDate;
        public string           Name;  //Download name
        /// <summary>
        /// Util.CreateNoah4ServiceAppUser sets this to 0.
        /// </summary>
        public int              Rights;
        public string           UserName;  //E-Mail or login name
        public System.DateTime  LastChangedPswd;
        public bool             UserActive;
        //Sept 28, 2018
        public string BusinessSystemSigning;
        public string BusinessSystemUserID;
        //Nov 19, 2019
        public Guid     UserGUID;
        public byte[]   Image;
        public string   PhoneNumber;
        public string   Notes;
        //Feb 12, 2020
        public string ImportedInitials;
        public string ImportedUserName;
    }

    [Serializable]
    public class Noah4UserRequest
    {
        public int      ID;
        /// <summary>
        /// GetImportedValues starts false, so a request that only sets ID leaves it off.
        /// </summary>
        public Boolean  GetImportedValues = false;
    }

    /*Noah4 get message*/
    [Serializable]
    public class Noah4Message
    {
        public int              ID;
        public System.DateTime  ReportDateTime;
        public string           MessageID;
        public string           ShortMessageID;
        public int              MessageGroup;
        public int              Severity;
    }

    /*Server UserRoles*/
    [Serializable]
    public class Noah4UserRole
    {
        public RoleID RoleID;
        public string Name;
        public UserRights Rights;
    }

    /*patient table column request for one GetEventsGetPatients and GetSynchronizePatients */
    public class Constants
    {
        /// <summary>
        /// readonly stops only the array reference from being replaced; its elements can still be
        /// overwritten. The field is per instance, so each new Constants allocates its own copy.
        /// The entries mostly match Noah4Patient member names, so changing a patient field name may
        /// call for a matching change here.
        /// </summary>
        public readonly string[] PatientColumns = new string[]{
                                                                "ID",  
                                                                "PatientGUID",
                                                                "ActivePatient",
                                                                "PatientNo",
                                                                "FirstName", 
                                                                "LastName", 
                                                                "MiddleName", 
                                                                "Gender",
                                                                "BirthDate",
                                                                "Address1",
                                                                "Address2",
                                                                "Address3",
                                                                "CreateDate",
                                                                "UserID",
                                                                "Salutation",
                                                                "Zip",
                                                                "City",
                                                                "Country",
                                                                "CreatedBy",
                                                                "Title",
                                                                "Province",
                                                                "Country",
                                                                "HomePhone",
                                                                "WorkPhone",
                                                                "SSNumber",
                                                                "EMail",
                                                                "Insurance1",
                                                                "Insurance2",
                                                                "Referral",
                                                                "Physician",
                                                                "MobilePhone",
                                                                "Other1",
                                                                "Other2",
                                                                /* Sept 24, 2018 */
                                                                "BackEndSystemPatientId"
        };//Do not delete user search code use these
    }

    [Serializable]
    public class Noah4Patient
    {
        /// <summary>
        /// XmlSerializer writes and reads the short ElementName values, not the member names. A
        /// member can be renamed without changing the XML, but editing an ElementName breaks
        /// reading XML written with the old name.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int ID;

        [XmlElement(ElementName = "AP")]
        public Int16 ActivePatient;

        [XmlElement(ElementName = "PG")]
        public Guid PatientGUID;

        [XmlElement(ElementName = "CN")]
        public string PatientNo;

        [XmlElement(ElementName = "FN")]
        public string FirstName;

        [XmlElement(ElementName = "LN")]
        public string LastName;

        [XmlElement(ElementName = "MN")]
        public string MiddleName;

        [XmlElement(ElementName = "GE")]
        public Int16 Gender;

        [XmlElement(ElementName = "BD")]
        public DateTime BirthDate;

        [XmlElement(ElementName = "A1")]
        public string Address1;

        [XmlElement(ElementName = "A2")]
        public string Address2;

        [XmlElement(ElementName = "A3")]
        public string Address3;

        [XmlElement(ElementName = "CD")]
        public DateTime CreateDate;

        /// <summary>
        /// Util.CreateNoah4PatientObjectFromPatientObject fills UserID from its own parameter.
        /// Util.CreatePatientFronNoah4Patientobject does not carry UserID back into Patient.
        /// </summary>
        [XmlElement(ElementName = "UI")]
        public int UserID;

        [XmlElement(ElementName = "SA")]
        public string Salutation;

        [XmlElement(ElementName = "ZI")]
        public string Zip;

        [XmlElement(ElementName = "CY")]
        public string City;

        [XmlElement(ElementName = "CB")]
        public string CreatedBy;

        [XmlElement(ElementName = "TI")]
        public string Title;

        [XmlElement(ElementName = "PV")]
        public string Province;

        [XmlElement(ElementName = "CO")]
        public string Country;

        [XmlElement(ElementName = "PF")]
        public string HomePhone;

        [XmlElement(ElementName = "WP")]
        public string WorkPhone;

        [XmlElement(ElementName = "SS")]
        public string SSNumber;

        [XmlElement(ElementName = "EM")]
        public string EMail;

        [XmlElement(ElementName = "INS1")]
        public string Insurance1;

        [XmlElement(ElementName = "INS2")]
        public string Insurance2;

        [XmlElement(ElementName = "REFAL")]
        public string Referral;

        [XmlElement(ElementName = "PHY")]
        public string Physician;

        [XmlElement(ElementName = "MP")]
        public string MobilePhone;

        [XmlElement(ElementName = "O1")]
        public string Other1;

        [XmlElement(ElementName = "O2")]
        public string Other2;

        /// <summary>
        /// Neither patient conversion in Util copies BackEndSystemPatientId. A value set here is
        /// lost when converting to Patient, and it stays null when converting from Patient.
        /// </summary>
        [XmlElement(ElementName = "BESPI")]
        public string BackEndSystemPatientId;

        [XmlElement(ElementName = "LMD")]
        public DateTime LastModifiedDate;
    }

    [Serializable]
    public class ExternalEventRequest
    {
        public ExternalEventType EventType;
        public int ExportedPatients;
        public string ExportReason;
        public string ExportRecipient;
        public DateTime EventStartedTime;
    }

    /// <summary>
    /// Used through Noah4GetPatients.SortColumns, which holds a list of these entries.
    /// </summary>
    [Serializable]
    public class SortColumn
    {
        public string Column;
        public bool SortDesc;
    }

    /// <summary>
    /// Used through Noah4GetPatients.Search, which holds a single entry.
    /// </summary>
    [Serializable]
    public class SearchColumn
    {
        public string Column;
        public string SearchString;
    }

    [Serializable]
    public class Noah4GetPatients
    {
        /// <summary>
        /// These members are plain fields with no defaults, so the arrays and Search are null and
        /// the numbers are 0 unless the sender sets them.
        /// </summary>
        public string[] Columns;
        public SortColumn[] SortColumns;
        public SearchColumn Search;
        public int[] InIDs;
        public int PageSize;
        public int Page;
        public bool SortByRecentActionActivity;
        public int UserID;
    }

    [Serializable]
    public class Noah4PatientComment
    {
        public int PatientID;
        public int Format;
        public byte[] Comment;
    }

    [Serializable]
    public class Noah4PatientData
    {
        /// <summary>
        /// Patient id
        /// </summary>
        public int PatientID;
        /// <summary>
        /// DataType to export
        /// </summary>
        public int DataType;

        /// <summary>
        /// string [] serialized to byte[]
        /// </summary>
        public byte[] Data;
    }

    /// <summary>
    /// Pairs a patient with an array of actions; DataTypes is a single string, unlike the Int16
    /// DataTypeCode on each Noah4Action.
    /// </summary>
    [Serializable]
    public class Noah4PatientActions
    {
        public int PatientID;
        public string DataTypes;
        public Noah4Action[] Actions;
    }

    [Serializable]
    public class Noah4ConfigurationData
    {
        public string Scope;       //User defined data
        public byte[] ScopeValues; //User defined data
    }

    [Serializable]
    public class Noah4ConfigurationDataByPropertyValue
    {
        public string Scope;    //User defined data
        public string Property; //User defined data
        public string Value;    //User defined datas
    }

    [Serializable]
    public class Noah4Session
    {
        public int ID;
        public int PatientID;
        public System.DateTime CreateDate;
    }

    /// <summary>
    /// Bundles one patient with its actions and a raw byte[] import payload, tagged by an int
    /// database id.
    /// </summary>
    [Serializable]
    public class Noah4WSIPatientActions
    {
        public int WSIDbId;
        public Noah4Patient Noah4Patient;
        public Noah4Action[] Noah4Actions;
        public byte[] FullPatientImport;
    }

    [Serializable]
    public class Noah4Action
    {
        public int ID;
        public System.DateTime CreateDate;
        public int SessionID;
        public int UserID;
        public string UserInitials;
        public int ModuleID;
        public string Description;
        public Int16 DeviceType;
        public Int16 DataTypeCode;
        public Int16 DataFmtStd;
        public Int16 DataFmtExt;
        public System.DateTime LastModifiedDate;
        public byte[] PublicBlob;
        public byte[] PrivateBlob;
        public FastView FastView;
        public bool Removed;
        public bool Hidden;
        /// <summary>
        /// ActionGroup is a DateTime, while ActionGroupGUID is a separate nullable Guid.
        /// </summary>
        public System.DateTime ActionGroup;
        public bool IsArchived;
        public Guid ActionGUID;
        public Guid UserGUID; //Exported user
        /// <summary>
        /// Because it is nullable, ActionGroupGUID is null when unset. ActionGUID and UserGUID fall
        /// back to Guid.Empty instead.
        /// </summary>
        public Guid? ActionGroupGUID;
    }

    [Serializable]
    public class Noah4Module
    {
        public int ModuleId;
        public string Name;
        public string BuildNo;
        public string FileName; // Server file name
    }

    [Serializable]
    public class Noah4ActionRefs
    {
        public int ActionID;            //ActionID primary
        public int[] ActionRefs;        //Other referenced actions
        public bool DeleteExisting;     //Delete existing actions first from archive (from the referenced actions)
    }

    [Serializable]
    public class Noah4BundledActionRefs
    {
        /// <summary>
        /// Groups several Noah4ActionRefs so that many primary actions and their references travel
        /// in one message.
        /// </summary>
        public Noah4ActionRefs[] Refs;
    }

    [Serializable]
    public class Noah4ConfigData
    {
        public string DataType; //see enum ConfigDataType
        public int Key1;        //Key1
        public int Key2;        //Key2
        public byte[] Data;     //Data
    }

    [Serializable]
    public class Noah4PatientModuleSetupData
    {
            /// <summary>
            /// Binds a byte[] blob of setup data to one patient and module pair.
            /// </summary>
            public int PatientID;
            public int ModuleID;
            public byte[] SetupData;
    }

    [Serializable]
    public class Noah4PatientIdentification
    {
        public int PatientID;
        public int ManufactureID;
        public string IdentificationData;
    }

    [Serializable]
	public class PortalInfo
	{
		public String Name;
		public String Value;
	}

    [Serializable]
    public class Noah4Notification
    {
        public Noah4NotificationTypeEnum NotificationType;
        public int UserID;
        public int PatientID;   // Added for file storage  ERH-111
        public int SessionID;
        public int ActionID;
        public int MessageID;
        public string Command;
        /// <summary>
        /// Reuses one object for all notification kinds. Which of the id fields apply depends on
        /// NotificationType, and the others stay at 0.
        /// </summary>
        public Noah4DBBackupNotificationType DbNotificationType;
    }

    [Serializable]
    public class Noah4DatabaseInfo
    {
        public string ServerInstanceName;
        public DatabaseType ServerType;
        public string ProductVersion;
        public string DBName;
        public int NoahDBVersion;
        public DateTime LastBackup;
        /// <summary>
        /// The size fields are unsigned 64-bit, so they cannot carry negative values.
        /// </summary>
        public UInt64 DBSize;
        public UInt64 DBUnallocatedSize;
        public UInt64 DBMaxSize;
        public UInt64 DBMaxFreeSize;
        public UInt64 DiskSize;
        public UInt64 FreeDiskSize;
    }
    
    [Serializable]
    public class Noah4WebExportNoah4Action
    {
        public int PatientID { get; set; }
        public int[] ActionIDs { get; set; }
        public string NoahUserID { get; set; }
        public string BusinessSystemUserID { get; set; }
        /// <summary>
        /// customwebdata is an opaque byte[] that travels alongside the selected action ids.
        /// </summary>
        public byte[] customwebdata { get; set; }

    }
    [Serializable]
    public class Noah4WSIConfiguration
    {
        /// <summary>
        /// The constructor sets nothing, so the flags start false and the array and strings start
        /// null.
        /// </summary>
        public Noah4WSIConfiguration()
        {
            

        }
        public bool IsAutomaticTransmissionEnabled { get; set; }
        public bool IsManuelTransmissionEnabled { get; set; }
        public int[] ValidExportDataTypeCodes { get; set; }
        public string CustomMetaDataAssemblyName { get; set; }
        public string CustomMetaDataControlName { get; set; }
        public string CustomMetadataAssemblyVersion { get; set; }
    }
    /// <summary>
    /// September 24, 2018: function to update BackEndSystemPatientId
    /// </summary>
    [Serializable]
    public class Noah4UpdatePatientIdBackEndSystemPatientId
    {
        /// <summary>
        /// Patient id generic
        /// </summary>
        public int PatientID {get;set;}

        /// <summary>
        /// Filed to update
        /// </summary>
        public String BackEndSystemPatientID { get; set; }
    }

    /// <summary>
    /// Category object
    /// </summary>
    [Serializable]
    public class Noah4Category
    {
        /// <summary>
        /// Unique identifier
        /// </summary>
        public int id {get;set;}

        /// <summary>
        /// Cat name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Color as string
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Display order
        /// </summary>
        public int Order { get; set; }
    }

    /// <summary>
    /// This function is used to define reference table between patient and noah4categpry
    /// </summary>
    [Serializable]
    public class Noah4CategoryReference
    {
        /// <summary>
        /// Pat id
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// cat id
        /// </summary>
        public int CategoryId { get; set; }
    }
    /// <summary>
    /// Patient group object
    /// </summary>
    [Serializable]
    public class Noah4PatientGroup
    {
        /// <summary>
        /// Unique identifier
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// Patient group type
        /// </summary>
        public PatientGroupType Type { get; set; }
        /// <summary>
        /// Patient group name
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Links a patient group to a user by Guid. Most other types here identify users and patients
    /// by int, so the two kinds of id are not interchangeable.
    /// </summary>
    [Serializable]
    public class Noah4UserPatientGroup
    {
        public Guid PatientGroupId { get; set; }
        public Guid UserId { get; set; }
    }

    [Serializable]
    public class Noah4PatientPatientGroup
    {
        public Guid PatientGroupId { get; set; }
        public Guid PatientId { get; set; }
    }

    /// <summary>
    /// Carries many group ids for one patient in a single message, where Noah4PatientPatientGroup
    /// carries one pair.
    /// </summary>
    [Serializable]
    public class Noah4PatientPatientGroups
    {
        public Guid[] PatientGroupIds { get; set; }
        public Guid PatientId { get; set; }
    }

    [Serializable]
    public class MergeDuplicatePatientsData
    {
        /// <summary>
        /// The master patient and the duplicate ids are all int database ids, unlike the Guid ids
        /// in the patient-group types.
        /// </summary>
        public int MasterPatientId { get; set; }
        public int[] DuplicatePatientIds { get; set; }
    }

    [Serializable]
    public class MergePatientsSearchData
    {
        /// <summary>
        /// MatchId is a public field, so it is null until the sender creates the list.
        /// </summary>
        public List<Int32> MatchId;
    }

    [Serializable]
    public class NoahESDuplicatePatientRequest
    {
        public string FromFirstName { get; set; }
        public string ToFirstName { get; set; }
        public string FromMiddleName { get; set; }
        public string ToMiddleName { get; set; }
        public string FromLastName { get; set; }
        public string ToLastName { get; set; }
        /// <summary>
        /// DuplicateMaxCount is nullable, so a request can leave the limit unset rather than
        /// passing 0.
        /// </summary>
        public Int32? DuplicateMaxCount { get; set; }
    }

    [Serializable]
    public class NoahESDuplicatePatientResponse
    {
        public List<MergePatientsSearchData> MergePatientsSearchDatas;
        /// <summary>
        /// SearchTimedOut and DuplicateMaxCountExceeded let a caller tell a partial result apart
        /// from a complete one, since MergePatientsSearchDatas alone cannot show that.
        /// </summary>
        public bool SearchTimedOut { get; set; }
        public bool DuplicateMaxCountExceeded { get; set; }
    }

    [Serializable]
    public class GetMergedDuplicatesInfoData
    {
        public Int32 MergeMasterId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// XmlSerializer cannot serialize IDictionary types, so this class can only go through
        /// serializers that handle Dictionary, such as binary serialization.
        /// </summary>
        public Dictionary<Int32, List<Int32>> DuplicatePatientIdsAndActions { get; set; }
    }

    [Serializable]
    public class DuplicatePatientsData
    {
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public DateTime BirthDate { get; set; }
        public Int16 Gender { get; set; }
        public string SSNumber { get; set; }
        public string City { get; set; }
        public string PatientNo { get; set; }
    }

    [Serializable]
    public class PatientResolveData
    {
        public bool SearchBESPID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    [Serializable]
    public class Noah4SessionEx : Noah4Session
    {
        /// <summary>
        /// Extends a session with its actions, each paired with the ids of the actions it
        /// references in Noah4ActionEx.
        /// </summary>
        public Noah4ActionEx[] Noah4Actions;
    }

    [Serializable]
    public class Noah4ActionEx
    {
        public Noah4Action Noah4Action;    //Noah action object
        public int[] Actionrefs;           //Action references
    }
}

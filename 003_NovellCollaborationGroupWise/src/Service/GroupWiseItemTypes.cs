namespace Novell.Collaboration.GroupWise.Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class Version : ContainerItem {
        
        private NameAndEmail libraryField;
        
        private uint documentNumberField;
        
        private bool documentNumberFieldSpecified;
        
        private NameAndEmail versionCreatorField;
        
        private NameAndEmail retrievedByField;
        
        private System.DateTime retrievedDateField;
        
        private bool retrievedDateFieldSpecified;
        
        private uint versionNumberField;
        
        private string versionDescriptionField;
        
        private VersionStatus versionStatusField;
        
        private bool versionStatusFieldSpecified;
        
        private uint lifeField;
        
        private bool lifeFieldSpecified;
        
        private AgeAction ageActionField;
        
        private bool ageActionFieldSpecified;
        
        private uint fileSizeField;
        
        private bool fileSizeFieldSpecified;
        
        private string filenameField;
        
        public NameAndEmail library {
            get {
                return this.libraryField;
            }
            set {
                this.libraryField = value;
            }
        }
        
        public uint documentNumber {
            get {
                return this.documentNumberField;
            }
            set {
                this.documentNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool documentNumberSpecified {
            get {
                return this.documentNumberFieldSpecified;
            }
            set {
                this.documentNumberFieldSpecified = value;
            }
        }
        
        public NameAndEmail versionCreator {
            get {
                return this.versionCreatorField;
            }
            set {
                this.versionCreatorField = value;
            }
        }
        
        public NameAndEmail retrievedBy {
            get {
                return this.retrievedByField;
            }
            set {
                this.retrievedByField = value;
            }
        }
        
        public System.DateTime retrievedDate {
            get {
                return this.retrievedDateField;
            }
            set {
                this.retrievedDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrievedDateSpecified {
            get {
                return this.retrievedDateFieldSpecified;
            }
            set {
                this.retrievedDateFieldSpecified = value;
            }
        }
        
        public uint versionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                this.versionNumberField = value;
            }
        }
        
        public string versionDescription {
            get {
                return this.versionDescriptionField;
            }
            set {
                this.versionDescriptionField = value;
            }
        }
        
        public VersionStatus versionStatus {
            get {
                return this.versionStatusField;
            }
            set {
                this.versionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionStatusSpecified {
            get {
                return this.versionStatusFieldSpecified;
            }
            set {
                this.versionStatusFieldSpecified = value;
            }
        }
        
        public uint life {
            get {
                return this.lifeField;
            }
            set {
                this.lifeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lifeSpecified {
            get {
                return this.lifeFieldSpecified;
            }
            set {
                this.lifeFieldSpecified = value;
            }
        }
        
        public AgeAction ageAction {
            get {
                return this.ageActionField;
            }
            set {
                this.ageActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ageActionSpecified {
            get {
                return this.ageActionFieldSpecified;
            }
            set {
                this.ageActionFieldSpecified = value;
            }
        }
        
        public uint fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
            }
        }
        
        public string filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class Rule : ContainerItem {
        
        private Execution executionField;
        
        private bool executionFieldSpecified;
        
        private int sequenceField;
        
        private bool sequenceFieldSpecified;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string typesField;
        
        private string sourceField;
        
        private AppointmentConflict conflictField;
        
        private Filter filterField;
        
        private RuleAction[] actionsField;

        public Rule()
        {
            conflictField = AppointmentConflict.Ignore;
        }

        public Execution execution {
            get {
                return this.executionField;
            }
            set {
                this.executionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool executionSpecified {
            get {
                return this.executionFieldSpecified;
            }
            set {
                this.executionFieldSpecified = value;
            }
        }
        
        public int sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sequenceSpecified {
            get {
                return this.sequenceFieldSpecified;
            }
            set {
                this.sequenceFieldSpecified = value;
            }
        }
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string types {
            get {
                return this.typesField;
            }
            set {
                this.typesField = value;
            }
        }
        
        public string source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(AppointmentConflict.Ignore)]
        public AppointmentConflict conflict {
            get {
                return this.conflictField;
            }
            set {
                this.conflictField = value;
            }
        }
        
        public Filter filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable=false)]
        public RuleAction[] actions {
            get {
                return this.actionsField;
            }
            set {
                this.actionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class RuleAction {
        
        private RuleActionType typeField;
        
        private string containerField;
        
        private Mail itemField;
        
        private string messageField;
        
        private AcceptLevel acceptLevelField;
        
        private bool acceptLevelFieldSpecified;
        
        private CategoryRefList categoriesField;
        
        public RuleActionType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string container {
            get {
                return this.containerField;
            }
            set {
                this.containerField = value;
            }
        }
        
        public Mail item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public AcceptLevel acceptLevel {
            get {
                return this.acceptLevelField;
            }
            set {
                this.acceptLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acceptLevelSpecified {
            get {
                return this.acceptLevelFieldSpecified;
            }
            set {
                this.acceptLevelFieldSpecified = value;
            }
        }
        
        public CategoryRefList categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Mail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhoneMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentRef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalendarItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Task))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Note))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Appointment))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SharedNotification))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class BoxEntry : ContainerItem {
        
        private ItemStatus statusField;
        
        private string msgIdField;
        
        private string messageIdField;
        
        private string clientMessageIdField;
        
        private ItemSource sourceField;
        
        private bool sourceFieldSpecified;
        
        private bool returnSentItemsIdField;
        
        private bool returnSentItemsIdFieldSpecified;
        
        private System.DateTime deliveredField;
        
        private ItemClass classField;
        
        private bool classFieldSpecified;
        
        private ItemSecurity securityField;
        
        private bool securityFieldSpecified;
        
        private string commentField;
        
        private bool viewExternalHTMLImagesField;
        
        private bool viewExternalHTMLImagesFieldSpecified;
        
        public ItemStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string msgId {
            get {
                return this.msgIdField;
            }
            set {
                this.msgIdField = value;
            }
        }
        
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
        
        public string clientMessageId {
            get {
                return this.clientMessageIdField;
            }
            set {
                this.clientMessageIdField = value;
            }
        }
        
        public ItemSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceSpecified {
            get {
                return this.sourceFieldSpecified;
            }
            set {
                this.sourceFieldSpecified = value;
            }
        }
        
        public bool returnSentItemsId {
            get {
                return this.returnSentItemsIdField;
            }
            set {
                this.returnSentItemsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnSentItemsIdSpecified {
            get {
                return this.returnSentItemsIdFieldSpecified;
            }
            set {
                this.returnSentItemsIdFieldSpecified = value;
            }
        }
        
        public System.DateTime delivered {
            get {
                return this.deliveredField;
            }
            set {
                this.deliveredField = value;
            }
        }
        
        public ItemClass @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classSpecified {
            get {
                return this.classFieldSpecified;
            }
            set {
                this.classFieldSpecified = value;
            }
        }
        
        public ItemSecurity security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool securitySpecified {
            get {
                return this.securityFieldSpecified;
            }
            set {
                this.securityFieldSpecified = value;
            }
        }
        
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        public bool viewExternalHTMLImages {
            get {
                return this.viewExternalHTMLImagesField;
            }
            set {
                this.viewExternalHTMLImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewExternalHTMLImagesSpecified {
            get {
                return this.viewExternalHTMLImagesFieldSpecified;
            }
            set {
                this.viewExternalHTMLImagesFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SharedNotification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Note))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentRef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalendarItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Task))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhoneMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Appointment))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Mail : BoxEntry {
        
        private string subjectField;
        
        private string originalSubjectField;
        
        private string subjectPrefixField;
        
        private Distribution distributionField;
        
        private MessagePart[] messageField;
        
        private AttachmentItemInfo[] attachmentsField;
        
        private ItemOptions optionsField;
        
        private LinkInfo[] linkField;
        
        private bool hasAttachmentField;
        
        private int sizeField;
        
        private string subTypeField;
        
        private bool nntpOrImapField;
        
        private bool nntpOrImapFieldSpecified;
        
        private SMimeOperation smimeTypeField;
        
        private ChecklistInfo checklistField;
        
        private string[] xFieldField;
        
        private string originalIdField;
        
        private string archiveIdField;
        
        private ItemThreading threadingField;
        
        private System.DateTime retentionModifiedField;
        
        private bool retentionModifiedFieldSpecified;
        
        private string rssURLField;
        
        private string[] junkMailEvaluationField;
        
        private string[] junkMailSettingsField;
        
        private string globalSignatureInternalIdField;
        
        private SendTotals totalsField;
        
        private bool internetField;
        
        private bool internetFieldSpecified;
        
        private bool stubField;
        
        private bool stubFieldSpecified;
        
        private bool mimeField;
        
        private bool mimeFieldSpecified;

        public Mail()
        {
            hasAttachmentField = false;
            sizeField = 0;
        }

        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string originalSubject {
            get {
                return this.originalSubjectField;
            }
            set {
                this.originalSubjectField = value;
            }
        }
        
        public string subjectPrefix {
            get {
                return this.subjectPrefixField;
            }
            set {
                this.subjectPrefixField = value;
            }
        }
        
        public Distribution distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("part", IsNullable=false)]
        public MessagePart[] message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("attachment", IsNullable=false)]
        public AttachmentItemInfo[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        public ItemOptions options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("link")]
        public LinkInfo[] link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool hasAttachment {
            get {
                return this.hasAttachmentField;
            }
            set {
                this.hasAttachmentField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public string subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        public bool nntpOrImap {
            get {
                return this.nntpOrImapField;
            }
            set {
                this.nntpOrImapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nntpOrImapSpecified {
            get {
                return this.nntpOrImapFieldSpecified;
            }
            set {
                this.nntpOrImapFieldSpecified = value;
            }
        }
        
        public SMimeOperation smimeType {
            get {
                return this.smimeTypeField;
            }
            set {
                this.smimeTypeField = value;
            }
        }
        
        public ChecklistInfo checklist {
            get {
                return this.checklistField;
            }
            set {
                this.checklistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("xField")]
        public string[] xField {
            get {
                return this.xFieldField;
            }
            set {
                this.xFieldField = value;
            }
        }
        
        public string originalId {
            get {
                return this.originalIdField;
            }
            set {
                this.originalIdField = value;
            }
        }
        
        public string archiveId {
            get {
                return this.archiveIdField;
            }
            set {
                this.archiveIdField = value;
            }
        }
        
        public ItemThreading threading {
            get {
                return this.threadingField;
            }
            set {
                this.threadingField = value;
            }
        }
        
        public System.DateTime retentionModified {
            get {
                return this.retentionModifiedField;
            }
            set {
                this.retentionModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retentionModifiedSpecified {
            get {
                return this.retentionModifiedFieldSpecified;
            }
            set {
                this.retentionModifiedFieldSpecified = value;
            }
        }
        
        public string rssURL {
            get {
                return this.rssURLField;
            }
            set {
                this.rssURLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("line", IsNullable=false)]
        public string[] junkMailEvaluation {
            get {
                return this.junkMailEvaluationField;
            }
            set {
                this.junkMailEvaluationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("line", IsNullable=false)]
        public string[] junkMailSettings {
            get {
                return this.junkMailSettingsField;
            }
            set {
                this.junkMailSettingsField = value;
            }
        }
        
        public string globalSignatureInternalId {
            get {
                return this.globalSignatureInternalIdField;
            }
            set {
                this.globalSignatureInternalIdField = value;
            }
        }
        
        public SendTotals totals {
            get {
                return this.totalsField;
            }
            set {
                this.totalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool internet {
            get {
                return this.internetField;
            }
            set {
                this.internetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internetSpecified {
            get {
                return this.internetFieldSpecified;
            }
            set {
                this.internetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool stub {
            get {
                return this.stubField;
            }
            set {
                this.stubField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stubSpecified {
            get {
                return this.stubFieldSpecified;
            }
            set {
                this.stubFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mime {
            get {
                return this.mimeField;
            }
            set {
                this.mimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimeSpecified {
            get {
                return this.mimeFieldSpecified;
            }
            set {
                this.mimeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class Distribution {
        
        private From fromField;
        
        private string toField;
        
        private string ccField;
        
        private string bcField;
        
        private Recipient[] recipientsField;
        
        private SendOptions sendoptionsField;
        
        public From from {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        public string to {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        public string cc {
            get {
                return this.ccField;
            }
            set {
                this.ccField = value;
            }
        }
        
        public string bc {
            get {
                return this.bcField;
            }
            set {
                this.bcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("recipient", IsNullable=false)]
        public Recipient[] recipients {
            get {
                return this.recipientsField;
            }
            set {
                this.recipientsField = value;
            }
        }
        
        public SendOptions sendoptions {
            get {
                return this.sendoptionsField;
            }
            set {
                this.sendoptionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class SendOptions {
        
        private SendOptionsRequestReply requestReplyField;
        
        private string mimeEncodingField;
        
        private StatusTracking statusTrackingField;
        
        private StatusTrackingFlags statusTrackingFlagsField;
        
        private ReturnNotification notificationField;
        
        private bool updateFrequentContactsField;
        
        private bool workFlowField;
        
        private bool workFlowFieldSpecified;
        
        private bool notifyRecipientsField;
        
        private bool notifyRecipientsFieldSpecified;

        public SendOptions()
        {
            updateFrequentContactsField = true;
        }

        public SendOptionsRequestReply requestReply {
            get {
                return this.requestReplyField;
            }
            set {
                this.requestReplyField = value;
            }
        }
        
        public string mimeEncoding {
            get {
                return this.mimeEncodingField;
            }
            set {
                this.mimeEncodingField = value;
            }
        }
        
        public StatusTracking statusTracking {
            get {
                return this.statusTrackingField;
            }
            set {
                this.statusTrackingField = value;
            }
        }
        
        public StatusTrackingFlags statusTrackingFlags {
            get {
                return this.statusTrackingFlagsField;
            }
            set {
                this.statusTrackingFlagsField = value;
            }
        }
        
        public ReturnNotification notification {
            get {
                return this.notificationField;
            }
            set {
                this.notificationField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool updateFrequentContacts {
            get {
                return this.updateFrequentContactsField;
            }
            set {
                this.updateFrequentContactsField = value;
            }
        }
        
        public bool workFlow {
            get {
                return this.workFlowField;
            }
            set {
                this.workFlowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool workFlowSpecified {
            get {
                return this.workFlowFieldSpecified;
            }
            set {
                this.workFlowFieldSpecified = value;
            }
        }
        
        public bool notifyRecipients {
            get {
                return this.notifyRecipientsField;
            }
            set {
                this.notifyRecipientsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notifyRecipientsSpecified {
            get {
                return this.notifyRecipientsFieldSpecified;
            }
            set {
                this.notifyRecipientsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class SendOptionsRequestReply {
        
        private bool whenConvenientField;
        
        private bool whenConvenientFieldSpecified;
        
        private System.DateTime byDateField;
        
        private bool byDateFieldSpecified;
        
        public bool whenConvenient {
            get {
                return this.whenConvenientField;
            }
            set {
                this.whenConvenientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool whenConvenientSpecified {
            get {
                return this.whenConvenientFieldSpecified;
            }
            set {
                this.whenConvenientFieldSpecified = value;
            }
        }
        
        public System.DateTime byDate {
            get {
                return this.byDateField;
            }
            set {
                this.byDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool byDateSpecified {
            get {
                return this.byDateFieldSpecified;
            }
            set {
                this.byDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class StatusTracking {
        
        private bool autoDeleteField;
        
        private StatusTrackingOptions valueField;

        public StatusTracking()
        {
            autoDeleteField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool autoDelete {
            get {
                return this.autoDeleteField;
            }
            set {
                this.autoDeleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public StatusTrackingOptions Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class StatusTrackingFlags {
        
        private bool deliveredField;
        
        private bool deliveredFieldSpecified;
        
        private bool hostDeletedField;
        
        private bool hostDeletedFieldSpecified;
        
        private bool deletedField;
        
        private bool deletedFieldSpecified;
        
        private bool openedField;
        
        private bool openedFieldSpecified;
        
        private bool fullField;
        
        private bool fullFieldSpecified;
        
        public bool delivered {
            get {
                return this.deliveredField;
            }
            set {
                this.deliveredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliveredSpecified {
            get {
                return this.deliveredFieldSpecified;
            }
            set {
                this.deliveredFieldSpecified = value;
            }
        }
        
        public bool hostDeleted {
            get {
                return this.hostDeletedField;
            }
            set {
                this.hostDeletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostDeletedSpecified {
            get {
                return this.hostDeletedFieldSpecified;
            }
            set {
                this.hostDeletedFieldSpecified = value;
            }
        }
        
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deletedSpecified {
            get {
                return this.deletedFieldSpecified;
            }
            set {
                this.deletedFieldSpecified = value;
            }
        }
        
        public bool opened {
            get {
                return this.openedField;
            }
            set {
                this.openedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openedSpecified {
            get {
                return this.openedFieldSpecified;
            }
            set {
                this.openedFieldSpecified = value;
            }
        }
        
        public bool full {
            get {
                return this.fullField;
            }
            set {
                this.fullField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fullSpecified {
            get {
                return this.fullFieldSpecified;
            }
            set {
                this.fullFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class ReturnNotification {
        
        private ReturnNotificationOptions openedField;
        
        private ReturnNotificationOptions deletedField;
        
        private ReturnNotificationOptions acceptedField;
        
        private ReturnNotificationOptions declinedField;
        
        private ReturnNotificationOptions completedField;
        
        public ReturnNotificationOptions opened {
            get {
                return this.openedField;
            }
            set {
                this.openedField = value;
            }
        }
        
        public ReturnNotificationOptions deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        public ReturnNotificationOptions accepted {
            get {
                return this.acceptedField;
            }
            set {
                this.acceptedField = value;
            }
        }
        
        public ReturnNotificationOptions declined {
            get {
                return this.declinedField;
            }
            set {
                this.declinedField = value;
            }
        }
        
        public ReturnNotificationOptions completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.novell.com/2005/01/GroupWise/types")]
    public class MessagePart {
        
        private string idField;
        
        private string contentIdField;
        
        private string contentTypeField;
        
        private int lengthField;
        
        private int offsetField;
        
        private string hashField;
        
        private string pathField;
        
        private byte[] valueField;

        public MessagePart()
        {
            contentIdField = "";
            contentTypeField = "text/plain";
            lengthField = 0;
            offsetField = 0;
            hashField = "";
            pathField = "";
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string contentId {
            get {
                return this.contentIdField;
            }
            set {
                this.contentIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("text/plain")]
        public string contentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

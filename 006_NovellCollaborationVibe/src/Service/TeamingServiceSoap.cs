namespace Novell.Collaboration.Vibe.Service {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://ws.remoting.teaming.kablink.org/v1", ConfigurationName="Service.TeamingServiceSoap")]
    [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, SupportFaults=true, Use=OperationFormatUse.Encoded)]
    [ServiceKnownTypeAttribute(typeof(DefinableEntity))]
    [ServiceKnownTypeAttribute(typeof(AbstractPageableCollection))]
    [ServiceKnownTypeAttribute(typeof(Attachment))]
    [ServiceKnownTypeAttribute(typeof(DayAndPosition))]
    [ServiceKnownTypeAttribute(typeof(Field))]
    [ServiceKnownTypeAttribute(typeof(FileVersion))]
    [ServiceKnownTypeAttribute(typeof(FunctionMembership))]
    [ServiceKnownTypeAttribute(typeof(PrincipalBrief))]
    [ServiceKnownTypeAttribute(typeof(SubscriptionStyle))]
    [ServiceKnownTypeAttribute(typeof(TemplateBrief))]
    [ServiceKnownTypeAttribute(typeof(TrashBrief))]
    [ServiceKnownTypeAttribute(typeof(Workflow))]
    [ServiceKnownTypeAttribute(typeof(WorkflowResponse))]
    public interface TeamingServiceSoap {

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="template_addBinderReturn")]
        long template_addBinder(string accessToken, long parentBinderId, long binderConfigId, string title);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getFileVersionsReturn")]
        FileVersions folder_getFileVersions(string accessToken, long entryId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_addMicroBlogReturn")]
        long folder_addMicroBlog(string accessToken, string text);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getAttachmentAsByteArrayReturn")]
        [return: SoapElementAttribute(DataType="base64Binary")]
        byte[] folder_getAttachmentAsByteArray(string accessToken, long entryId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_uploadFileAsByteArray(string accessToken, long entryId, string fileUploadDataItemName, string fileName, [SoapElementAttribute(DataType="base64Binary")] byte[] fileContent);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_validateUploadFileReturn")]
        string folder_validateUploadFile(string accessToken, long entryId, string fileName, long fileSize);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getCreatedOrUpdatedEntriesReturn")]
        long[] folder_getCreatedOrUpdatedEntries(string accessToken, string family, DateTime startTime, DateTime endTime);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getDeletedEntriesReturn")]
        long[] folder_getDeletedEntries(string accessToken, string family, DateTime startTime, DateTime endTime);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getDeletedEntriesInFoldersReturn")]
        long[] folder_getDeletedEntriesInFolders(string accessToken, long[] folderIds, string family, DateTime startTime, DateTime endTime);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getRestoredEntriesInFoldersReturn")]
        long[] folder_getRestoredEntriesInFolders(string accessToken, long[] folderIds, string family, DateTime startTime, DateTime endTime);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getMovedEntriesReturn")]
        long[] folder_getMovedEntries(string accessToken, DateTime startTime, DateTime endTime);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getFileVersionAsByteArrayReturn")]
        [return: SoapElementAttribute(DataType="base64Binary")]
        byte[] folder_getFileVersionAsByteArray(string accessToken, long entryId, string fileVersionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getFileVersionsFromAttachmentReturn")]
        FileVersions folder_getFileVersionsFromAttachment(string accessToken, long entryId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_removeAttachment(string accessToken, long entryId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_uploadAttachmentAsByteArray(string accessToken, long entryId, string fileUploadDataItemName, string attachmentId, [SoapElementAttribute(DataType="base64Binary")] byte[] fileContent);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_validateUploadAttachmentReturn")]
        string folder_validateUploadAttachment(string accessToken, long entryId, string attachmentId, long fileSize);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_uploadAttachmentAsByteArrayConditionalReturn")]
        bool folder_uploadAttachmentAsByteArrayConditional(string accessToken, long entryId, string fileUploadDataItemName, string attachmentId, [SoapElementAttribute(DataType="base64Binary")] byte[] fileContent, int lastVersionNumber, int lastMajorVersionNumber, int lastMinorVersionNumber);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_validateUploadAttachmentConditionalReturn")]
        string folder_validateUploadAttachmentConditional(string accessToken, long entryId, string attachmentId, long fileSize, int lastVersionNumber, int lastMajorVersionNumber, int lastMinorVersionNumber);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_testFolderOperationReturn")]
        bool[] folder_testFolderOperation(string accessToken, string operationName, long[] folderIds);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_testFolderOperationsReturn")]
        bool[] folder_testFolderOperations(string accessToken, string[] operationNames, long folderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_testEntryOperationReturn")]
        bool[] folder_testEntryOperation(string accessToken, string operationName, long[] entryIds);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_testEntryOperationsReturn")]
        bool[] folder_testEntryOperations(string accessToken, string[] operationNames, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_incrementFileMajorVersion(string accessToken, long entryId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setFileVersionNote(string accessToken, long entryId, string fileVersionId, string note);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_promoteFileVersionCurrent(string accessToken, long entryId, string fileVersionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_deleteFileVersion(string accessToken, long entryId, string fileVersionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setFileVersionStatus(string accessToken, long entryId, string fileVersionId, int status);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addReplyWithXMLReturn")]
        long migration_addReplyWithXML(string accessToken, long binderId, long parentId, string definitionId, string inputDataAsXML, string creator, DateTime creationDate, string modifier, DateTime modificationDate);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void migration_uploadFolderFileStaged(string accessToken, long binderId, long entryId, string fileUploadDataItemName, string fileName, string stagedFileRelativePath, string modifier, DateTime modificationDate);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_uploadFile(string accessToken, long binderId, string fileUploadDataItemName, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getBinderReturn")]
        Binder binder_getBinder(string accessToken, long binderId, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getBinderByPathNameReturn")]
        Binder binder_getBinderByPathName(string accessToken, string pathName, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void migration_uploadFolderFile(string accessToken, long binderId, long entryId, string fileUploadDataItemName, string fileName, string modifier, DateTime modificationDate);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="definition_getLocalDefinitionByNameReturn")]
        DefinitionBrief definition_getLocalDefinitionByName(string accessToken, long binderId, string name, bool includeAncestors);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_removeFile(string accessToken, long entryId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_uploadFile(string accessToken, long principalId, string fileUploadDataItemName, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getGroupReturn")]
        Group profile_getGroup(string accessToken, long groupId, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getUserReturn")]
        User profile_getUser(string accessToken, long userId, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void ldap_syncUser(string accessToken, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_preDeleteBinder(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_restoreBinder(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_moveBinder(string accessToken, long binderId, long destinationId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_modifyBinder(string accessToken, Binder binder);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_removeFile(string accessToken, long binderId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getFunctionMembershipReturn")]
        FunctionMembership[] binder_getFunctionMembership(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setFunctionMembership(string accessToken, long binderId, FunctionMembership[] functionMemberships);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getFoldersReturn")]
        FolderCollection binder_getFolders(string accessToken, long binderId, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getAllFoldersOfMatchingFamilyReturn")]
        FolderCollection binder_getAllFoldersOfMatchingFamily(string accessToken, long[] startingBinderIds, string[] families, bool restrictByTeamMembership, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getTrashEntriesReturn")]
        TrashCollection binder_getTrashEntries(string accessToken, long binderId, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_deleteTag(string accessToken, long binderId, string tagId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setTag(string accessToken, Tag tag);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getTagsReturn")]
        Tag[] binder_getTags(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getFileVersionsReturn")]
        FileVersions binder_getFileVersions(string accessToken, long binderId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getAttachmentAsByteArrayReturn")]
        [return: SoapElementAttribute(DataType="base64Binary")]
        byte[] binder_getAttachmentAsByteArray(string accessToken, long binderId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_uploadFileAsByteArray(string accessToken, long binderId, string fileUploadDataItemName, string fileName, [SoapElementAttribute(DataType="base64Binary")] byte[] fileContent);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_testAccessReturn")]
        bool[] binder_testAccess(string accessToken, string workAreaOperationName, long[] binderIds);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_testOperationReturn")]
        bool[] binder_testOperation(string accessToken, string binderOperationName, long[] binderIds);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_testOperationsReturn")]
        bool[] binder_testOperations(string accessToken, string[] binderOperationNames, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getTopWorkspaceIdReturn")]
        long binder_getTopWorkspaceId(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setDefinitionsInherited(string accessToken, long binderId, bool inheritFromParent);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_checkQuotaAndFileSizeLimitReturn")]
        int binder_checkQuotaAndFileSizeLimit(string accessToken, long userId, long binderId, long fileSize, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void ical_uploadCalendarEntriesWithXML(string accessToken, long folderId, string iCalDataAsXML);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_addGroupMember(string accessToken, string groupName, string userName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_removeGroupMember(string accessToken, string groupName, string userName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getGroupMembersReturn")]
        PrincipalCollection profile_getGroupMembers(string accessToken, string groupName, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_deletePrincipal(string accessToken, long principalId, bool deleteWorkspace);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_addUserWorkspaceReturn")]
        long profile_addUserWorkspace(string accessToken, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getPrincipalsReturn")]
        PrincipalCollection profile_getPrincipals(string accessToken, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getGroupByNameReturn")]
        Group profile_getGroupByName(string accessToken, string groupName, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getUserByNameReturn")]
        User profile_getUserByName(string accessToken, string userName, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getUsersByEmailReturn")]
        User[] profile_getUsersByEmail(string accessToken, string emailAddress, string emailType);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_addGroupReturn")]
        long profile_addGroup(string accessToken, Group group);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_addUserReturn")]
        long profile_addUser(string accessToken, User user, string password);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_modifyGroup(string accessToken, Group group);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_modifyUser(string accessToken, User user);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="admin_getZoneConfigReturn")]
        ZoneConfig admin_getZoneConfig(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="search_searchReturn")]
        string search_search(string accessToken, string query, int offset, int maxResults);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="search_getWorkspaceTreeAsXMLReturn")]
        string search_getWorkspaceTreeAsXML(string accessToken, long binderId, int levels, string page);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="search_getUserTeamsReturn")]
        TeamCollection search_getUserTeams(string accessToken, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="search_getTeamsReturn")]
        TeamCollection search_getTeams(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="search_getFolderEntriesReturn")]
        FolderEntryCollection search_getFolderEntries(string accessToken, string query, int offset, int maxResults);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="definition_getDefinitionAsXMLReturn")]
        string definition_getDefinitionAsXML(string accessToken, string definitionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="definition_getDefinitionsReturn")]
        DefinitionCollection definition_getDefinitions(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="definition_getLocalDefinitionsReturn")]
        DefinitionCollection definition_getLocalDefinitions(string accessToken, long binderId, bool includeAncestors);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="definition_getDefinitionByNameReturn")]
        DefinitionBrief definition_getDefinitionByName(string accessToken, string name);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_uploadFile(string accessToken, long entryId, string fileUploadDataItemName, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getEntryByFileNameReturn")]
        FolderEntry folder_getEntryByFileName(string accessToken, long binderId, string fileName, bool includeAttachments, bool eventAsIcalString);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getSubscriptionReturn")]
        Subscription binder_getSubscription(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setSubscription(string accessToken, long binderId, Subscription subscription);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setDefinitions(string accessToken, long binderId, string[] definitionIds, string[] workflowAssociations);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setTeamMembers(string accessToken, long binderId, string[] memberNames);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setFunctionMembershipInherited(string accessToken, long binderId, bool inherit);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_setOwner(string accessToken, long binderId, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_indexBinder(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_indexTreeReturn")]
        long[] binder_indexTree(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_getTeamMembersReturn")]
        TeamMemberCollection binder_getTeamMembers(string accessToken, long binderId, bool explodeGroups, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_addBinderReturn")]
        long binder_addBinder(string accessToken, Binder binder);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="binder_copyBinderReturn")]
        long binder_copyBinder(string accessToken, long sourceId, long destinationId, bool cascade);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void binder_deleteBinder(string accessToken, long binderId, bool deleteMirroredSource);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void migration_addEntryWorkflow(string accessToken, long binderId, long entryId, string definitionId, string startState, string modifier, DateTime modificationDate);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addBinderWithXMLReturn")]
        long migration_addBinderWithXML(string accessToken, long parentId, string definitionId, string inputDataAsXML, string creator, DateTime creationDate, string modifier, DateTime modificationDate);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addBinderReturn")]
        long migration_addBinder(string accessToken, Binder binder);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addFolderEntryReturn")]
        long migration_addFolderEntry(string accessToken, FolderEntry entry, bool subscribe);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addReplyReturn")]
        long migration_addReply(string accessToken, long parentEntryId, FolderEntry reply);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="migration_addFolderEntryWithXMLReturn")]
        long migration_addFolderEntryWithXML(string accessToken, long binderId, string definitionId, string inputDataAsXML, string creator, DateTime creationDate, string modifier, DateTime modificationDate, bool subscribe);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getEntryReturn")]
        FolderEntry folder_getEntry(string accessToken, long entryId, bool includeAttachments, bool eventAsIcalString);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_addEntryWorkflow(string accessToken, long entryId, string definitionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_deleteEntryWorkflow(string accessToken, long entryId, string definitionId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_modifyWorkflowState(string accessToken, long entryId, long stateId, string toState);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setWorkflowResponse(string accessToken, long entryId, long stateId, string question, string response);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_uploadFileStaged(string accessToken, long entryId, string fileUploadDataItemName, string fileName, string stagedFileRelativePath);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_synchronizeMirroredFolder(string accessToken, long binderId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getEntryAsMimeReturn")]
        [return: SoapElementAttribute(DataType="base64Binary")]
        byte[] folder_getEntryAsMime(string accessToken, long entryId, bool includeAttachments);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getEntriesReturn")]
        FolderEntryCollection folder_getEntries(string accessToken, long binderId, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_addEntryReturn")]
        long folder_addEntry(string accessToken, FolderEntry entry, string attachedFileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_addEntryAsMimeReturn")]
        long folder_addEntryAsMime(string accessToken, long binderId, [SoapElementAttribute(DataType="base64Binary")] byte[] mimeData);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_addReplyReturn")]
        long folder_addReply(string accessToken, long parentEntryId, FolderEntry reply, string attachedFileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_modifyEntryReturn")]
        DateTime folder_modifyEntry(string accessToken, FolderEntry entry);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_deleteEntry(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_preDeleteEntry(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_restoreEntry(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_copyEntryReturn")]
        long folder_copyEntry(string accessToken, long entryId, long destinationId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_moveEntry(string accessToken, long entryId, long destinationId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_reserveEntry(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_unreserveEntry(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getSubscriptionReturn")]
        Subscription folder_getSubscription(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setSubscription(string accessToken, long entryId, Subscription subscription);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_deleteEntryTag(string accessToken, long entryId, string tagId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setEntryTag(string accessToken, Tag tag);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="folder_getEntryTagsReturn")]
        Tag[] folder_getEntryTags(string accessToken, long entryId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void folder_setRating(string accessToken, long entryId, long value);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_removeFile(string accessToken, long principalId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getFileVersionsReturn")]
        FileVersions profile_getFileVersions(string accessToken, long principalId, string fileName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getUsersReturn")]
        UserCollection profile_getUsers(string accessToken, bool captive, int firstRecord, int maxRecords);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_changePassword(string accessToken, long userId, string oldPassword, string newPassword);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getAttachmentAsByteArrayReturn")]
        [return: SoapElementAttribute(DataType="base64Binary")]
        byte[] profile_getAttachmentAsByteArray(string accessToken, long userId, string attachmentId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void profile_uploadFileAsByteArray(string accessToken, long principalId, string fileUploadDataItemName, string fileName, [SoapElementAttribute(DataType="base64Binary")] byte[] fileContent);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getFavoritesReturn")]
        BinderBrief[] profile_getFavorites(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getUserGroupsReturn")]
        GroupCollection profile_getUserGroups(string accessToken, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getFollowedPlacesReturn")]
        BinderBrief[] profile_getFollowedPlaces(string accessToken, long userId, string[] families, bool library);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="profile_getMaxUserQuotaReturn")]
        long profile_getMaxUserQuota(string accessToken, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="admin_getApplicationScopedTokenReturn")]
        string admin_getApplicationScopedToken(string accessToken, long applicationId, long userId);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void admin_destroyApplicationScopedToken(string accessToken, string token);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="admin_getCurrentServerTimeReturn")]
        DateTime admin_getCurrentServerTime(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="admin_getReleaseInfoReturn")]
        ReleaseInfo admin_getReleaseInfo(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="zone_addZoneReturn")]
        long zone_addZone(string accessToken, string zoneName, string virtualHost, string mailDomain);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void zone_modifyZone(string accessToken, string zoneName, string virtualHost, string mailDomain);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void zone_deleteZone(string accessToken, string zoneName);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void ldap_syncAll(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="license_getExternalUsersReturn")]
        long license_getExternalUsers(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="license_getRegisteredUsersReturn")]
        long license_getRegisteredUsers(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        void license_updateLicense(string accessToken);

        [OperationContractAttribute(Action="", ReplyAction="*")]
        [return: MessageParameterAttribute(Name="template_getTemplatesReturn")]
        TemplateCollection template_getTemplates(string accessToken);
    }
}

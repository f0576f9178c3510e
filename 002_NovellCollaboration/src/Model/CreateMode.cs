namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Specifies how to upload a file when the system encounters a file name that is
	/// already in use.
	/// </summary>
	public enum CreateMode
	{
		/// <summary>
		/// Indicates that a new file should be used, even if doing so requires renaming
		/// the uploaded file. This allows multiple documents with the same name to exist
		/// in the target folder.
		/// </summary>
		CreateNew = 0,
		
		/// <summary>
		/// Indicates that if a document already exists of the same name, a new version
		/// should be uploaded, even if doing so required renaming the upload.
		/// </summary>
		CreateVersion = 1,
		
		/// <summary>
		/// Indicates that if a document already exists of the same name, that document
		/// should be overwritten, including any revision history that might be attached.
		/// </summary>
		CreateOverwrite = 2,

		/// <summary>
		/// Indicates that a file name already in use raises DuplicateFileException, so that the
		/// user can choose one of the others.
		/// </summary>
		Create = 3
	}
}

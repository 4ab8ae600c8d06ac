namespace Drareno.Services.Drawing
{
	/// <summary>
	/// Interface ISynchronizable
	/// </summary>
  public interface ISynchronizable
  {
    /// <summary>
    /// Lock and Unlock bracket access to shared service state.
    /// </summary>
    object SyncRoot { get; }
    void Lock();
    void Unlock();
  }//end interface ISynchronizable

}//end namespace Drareno.Services.Drawing

/*
 * Lists the choices for saving profile data.
 */
namespace ValdaLor
{
    public enum SaveProfileData
    {
        None,
        Save,
        DontSave,
        /// <summary>
        /// Custom and Yes equal Save.
        /// </summary>
        Custom = Save,
        Yes = Save
    }
}

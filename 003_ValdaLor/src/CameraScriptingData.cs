namespace ValdaLor
{
    /// <summary>
    /// This class catches all the data for creating the CameraScripting component
    /// since it includes parameters that cannot be part of a constructor like
    /// arrays lists or own data types (structures).
    /// </summary>
    public class CameraScriptingData : CameraScripting
    {
    }
}

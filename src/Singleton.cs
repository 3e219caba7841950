/// <summary>
/// Creates one T on the first read of instance and returns that same object afterwards, with one
/// instance per closed type. exists reports whether it has been made, without making it.
/// </summary>
public class Singleton<T> where T : new()
{
    // Fields

    private static T _instance;

    // Properties

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public static bool exists
    {
        get { return _instance != null; }
    }
}

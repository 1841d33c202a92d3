// Stand-in for Stan's Assets' SA_NonMonoSingleton<T> (the plugin can't be had here): a plain class
// singleton made on first use.
public abstract class SA_NonMonoSingleton<T> where T : new()
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new T();
            return s_instance;
        }
    }
}

using System.Configuration;

public class common
{
    // The site's one connection string, kept in web.config.
    public static string connect()
    {
        return ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;
    }
}

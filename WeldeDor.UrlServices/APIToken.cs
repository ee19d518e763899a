namespace WeldeDor.Security
{
    /// <summary>
    /// The credentials of a web API: the login or key and its secret.
    /// </summary>
    public class APIToken
    {
        public string Key { get; set; }
        public string Secret { get; set; }
    }
}

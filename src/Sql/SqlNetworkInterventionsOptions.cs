namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    /// <summary>
    /// Options for <see cref="SqlNetworkInterventionsSource"/>
    /// </summary>
    public sealed class SqlNetworkInterventionsOptions
    {


        /// <summary>
        /// Initializes a new instance of <see cref="SqlNetworkInterventionsOptions"/> class.
        /// </summary>
        public SqlNetworkInterventionsOptions() { }

        /// <summary>
        /// Database connection string.
        /// </summary>
        public string ConnectionString { get; set; }




    }



}

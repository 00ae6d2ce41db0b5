/*
 * Holds a Connection for a test dialog and an IsSaved flag. The Connection is created in the
 * constructor, so it starts non-null, and replacing it notifies regardless of IsLoading, while
 * IsSaved raises nothing.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class TestDlgContext : ContextBase
    {
        private Connection connection;
        public TestDlgContext()
        {
            connection = new Connection();
        }

        public Connection Connection
        {
            get
            {
                return connection;
            }

            set
            {
                if (connection != value)
                {
                    connection = value;
                    this.RaisePropertyChanged(@"Connection");
                }
            }
        }

        /// <summary>
        /// Gets or sets  a value indicating whether if Context is saved
        /// </summary>
        public bool IsSaved { get; set; }
    }
}

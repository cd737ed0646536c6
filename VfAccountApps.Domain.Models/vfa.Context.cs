/*
 * Exposes the sap_info and budget_info tables as object sets on an Entity Framework ObjectContext,
 * and queues new rows for them. Each constructor sets the default container to vfaEntities, so set
 * names like "sap_info" resolve, and turns on lazy loading so related rows load on first access.
 * Added objects are only tracked until the context saves.
 */
namespace VfAccountApps.Domain.Models
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public class vfaEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named vfaEntities from configuration.
        /// </summary>
        public vfaEntities()
            : base("name=vfaEntities", "vfaEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public vfaEntities(string connectionString)
            : base(connectionString, "vfaEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public vfaEntities(EntityConnection connection)
            : base(connection, "vfaEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        public ObjectSet<sap_info> sap_info
        {
            get
            {
                // Created once per context and reused by later reads.
                if ((_sap_info == null))
                {
                    _sap_info = base.CreateObjectSet<sap_info>("sap_info");
                }
                return _sap_info;
            }
        }
        private ObjectSet<sap_info> _sap_info;
    
        public ObjectSet<budget_info> budget_info
        {
            get
            {
                if ((_budget_info == null))
                {
                    _budget_info = base.CreateObjectSet<budget_info>("budget_info");
                }
                return _budget_info;
            }
        }
        private ObjectSet<budget_info> _budget_info;

        public void AddTosap_info(sap_info sap_info)
        {
            base.AddObject("sap_info", sap_info);
        }

        public void AddTobudget_info(budget_info budget_info)
        {
            base.AddObject("budget_info", budget_info);
        }
    }
}

/*
 * ObjectContext for the DevelopmentDBEntities container. It exposes one ObjectSet per entity set
 * for queries and one AddTo method per set for inserting new entities. Every constructor passes
 * the same default container name and turns lazy loading on, so navigation properties of tracked
 * entities fetch related rows when first read. Each set is created on first access and cached for
 * the context's lifetime. Added entities reach the database only when SaveChanges, inherited from
 * ObjectContext, is called.
 */
namespace Core
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public class DevelopmentDBEntities : ObjectContext
    {
        /// <summary>
        /// The "name=" form tells Entity Framework to read the connection string named
        /// DevelopmentDBEntities from the application's configuration file.
        /// </summary>
        public DevelopmentDBEntities()
            : base("name=DevelopmentDBEntities", "DevelopmentDBEntities")
        {
            // Lazy loading is switched on identically in all three constructors, so it stays
            // consistent across them.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Takes an entity connection string or a "name=" reference. The container name stays
        /// fixed, so the set names used below still resolve.
        /// </summary>
        public DevelopmentDBEntities(string connectionString)
            : base(connectionString, "DevelopmentDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Wraps an already built EntityConnection instead of reading configuration.
        /// </summary>
        public DevelopmentDBEntities(EntityConnection connection)
            : base(connection, "DevelopmentDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public ObjectSet<Checkin> Checkins
        {
            get
            {
                // The set is built once and then reused. The string must equal the entity set name
                // in the model, or CreateObjectSet throws.
                if ((_Checkins == null))
                {
                    _Checkins = base.CreateObjectSet<Checkin>("Checkins");
                }
                return _Checkins;
            }
        }
        private ObjectSet<Checkin> _Checkins;
    
        public ObjectSet<Developer> Developers
        {
            get
            {
                if ((_Developers == null))
                {
                    _Developers = base.CreateObjectSet<Developer>("Developers");
                }
                return _Developers;
            }
        }
        private ObjectSet<Developer> _Developers;
    
        public ObjectSet<File> Files
        {
            get
            {
                if ((_Files == null))
                {
                    _Files = base.CreateObjectSet<File>("Files");
                }
                return _Files;
            }
        }
        private ObjectSet<File> _Files;
    
        public ObjectSet<Project> Projects
        {
            get
            {
                if ((_Projects == null))
                {
                    _Projects = base.CreateObjectSet<Project>("Projects");
                }
                return _Projects;
            }
        }
        private ObjectSet<Project> _Projects;
    
        public ObjectSet<ScrumMeeting> ScrumMeetings
        {
            get
            {
                if ((_ScrumMeetings == null))
                {
                    _ScrumMeetings = base.CreateObjectSet<ScrumMeeting>("ScrumMeetings");
                }
                return _ScrumMeetings;
            }
        }
        private ObjectSet<ScrumMeeting> _ScrumMeetings;
    
        public ObjectSet<Scrum> Scrums
        {
            get
            {
                if ((_Scrums == null))
                {
                    _Scrums = base.CreateObjectSet<Scrum>("Scrums");
                }
                return _Scrums;
            }
        }
        private ObjectSet<Scrum> _Scrums;
    
        public ObjectSet<Task> Tasks
        {
            get
            {
                if ((_Tasks == null))
                {
                    _Tasks = base.CreateObjectSet<Task>("Tasks");
                }
                return _Tasks;
            }
        }
        private ObjectSet<Task> _Tasks;
    
        public ObjectSet<VirtualMachine> VirtualMachines
        {
            get
            {
                if ((_VirtualMachines == null))
                {
                    _VirtualMachines = base.CreateObjectSet<VirtualMachine>("VirtualMachines");
                }
                return _VirtualMachines;
            }
        }
        private ObjectSet<VirtualMachine> _VirtualMachines;

        public void AddToCheckins(Checkin checkin)
        {
            // AddObject attaches the entity to the named set in the Added state. It is inserted on
            // the next SaveChanges and not before.
            base.AddObject("Checkins", checkin);
        }
    
        public void AddToDevelopers(Developer developer)
        {
            base.AddObject("Developers", developer);
        }

        public void AddToFiles(File file)
        {
            base.AddObject("Files", file);
        }

        public void AddToProjects(Project project)
        {
            base.AddObject("Projects", project);
        }

        public void AddToScrumMeetings(ScrumMeeting scrumMeeting)
        {
            base.AddObject("ScrumMeetings", scrumMeeting);
        }

        public void AddToScrums(Scrum scrum)
        {
            base.AddObject("Scrums", scrum);
        }

        public void AddToTasks(Task task)
        {
            // The set name string is the only link to the model here. A mismatch fails at run
            // time, not at compile time.
            base.AddObject("Tasks", task);
        }

        public void AddToVirtualMachines(VirtualMachine virtualMachine)
        {
            base.AddObject("VirtualMachines", virtualMachine);
        }
    }
}

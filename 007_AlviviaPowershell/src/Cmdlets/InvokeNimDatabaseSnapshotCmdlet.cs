/*
 * Runs the database snapshot cmdlet by handing nearly all of its work to an inner
 * InvokeNimDatabaseCloneCmdlet, which the constructor builds once with this cmdlet as its owner.
 * Before the inner object validates anything, its parameters, helpers, session and OS version are
 * copied over from this cmdlet. ValidateInput also sets the Application value and passes the three
 * snapshot switches to the inner object's volume collection clone object. Resolving the group
 * management IP, setting up the storage connection and executing are all forwarded to the inner
 * object, and execution runs DoVolCollSnapSnapshotAndClone(true).
 */
using System;
using System.Management.Automation;
using System.Net;
using Alvivia.Common.Logging;
using Alvivia.Powershell.Application;
using MellaTia;
using System.Linq;

namespace Alvivia.Powershell.Cmdlets
{
    [Cmdlet(VerbsLifecycle.Invoke, "NimDatabaseSnapshot",
        SupportsShouldProcess = true, DefaultParameterSetName = "ByNimbleDatabaseSnapshotName")]
    public class InvokeNimDatabaseSnapshotCmdlet : NimPSApplicationBase
    {

        /// <summary>
        /// The same name goes to the base constructor, to the inner object's constructor and to its
        /// CmdletName, so both objects report one cmdlet name.
        /// </summary>
        private static readonly string CMDLET_NAME = "Invoke-NimDatabaseSnapshot";

        /// <summary>
        /// NimDatabaseClone Cmdlet object as InvokeNimDatabaseSnapshotCmdlet can be used to Clone a snapshot by using two APIs, first one is to snapshot a vol coll and second one is to do the Clone.
        /// </summary>
        private InvokeNimDatabaseCloneCmdlet m_InvokeNimDatabaseCloneObj;
        /// <summary>
        /// m_InvokeNimDatabaseCloneObj represents NimDatabaseCloneCmdlet instance clone and snapshot of a volume
        /// </summary>
        public InvokeNimDatabaseCloneCmdlet InvokeNimDatabaseCloneObj
        {
            get { return m_InvokeNimDatabaseCloneObj; }
            set { m_InvokeNimDatabaseCloneObj = value; }
        }

        #region Input
		//Input
       
        [Parameter(Mandatory = false,
                   ValueFromPipeline = false,
                   ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public String[] SQLInstance;

        /// <summary>
        /// ValidateLength checks each element of the array, so every database name must be 1 to 215
        /// characters long.
        /// </summary>
        [ValidateLength(1, 215)]
        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = false)]
        
        public String[] DBName;
        
        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter CrashConsistent;

        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter OnlineSnapshot;

        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter WritableSnapshot;

        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter ReplicateSnapshot;
        /// <summary>
        /// Application is only in the default parameter set and can be bound from a pipeline
        /// property of the same name. Its empty default is replaced in ValidateInput.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = true,
                    ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        public String Application = String.Empty;

        #endregion


        public InvokeNimDatabaseSnapshotCmdlet()
            : base(Alvivia.Powershell.Cmdlets.InvokeNimDatabaseSnapshotCmdlet.CMDLET_NAME, MsgID.SPOOL_POWERSHELL_GET_NIMAFGROUP_START)
        {
            // This instance is passed as the third argument, so the inner object is tied to this
            // cmdlet for the cmdlet's whole lifetime.
            InvokeNimDatabaseCloneObj = new InvokeNimDatabaseCloneCmdlet(CMDLET_NAME, MsgID.SPOOL_POWERSHELL_GET_NIMAFGROUP_START, this);
        }

        /// <summary>
        /// This must run before any Wrapper* call, because those calls read the copied fields. The
        /// three snapshot switches are not copied here. IntializeCloneNimvolumeObjParameters sets
        /// them on a different object.
        /// </summary>
        private void IntializeNimDatabaseCloneCmdletParamsForNimDbSnapshot()
        {
            // The `as` cast gives null when Pscmdlet is not an InvokeNimDatabaseSnapshotCmdlet.
            InvokeNimDatabaseCloneObj.Pscmdlet = this.Pscmdlet as InvokeNimDatabaseSnapshotCmdlet;
            InvokeNimDatabaseCloneObj.SQLInstance = this.SQLInstance;
            InvokeNimDatabaseCloneObj.DBName = this.DBName;
            InvokeNimDatabaseCloneObj.Application = this.Application;
            InvokeNimDatabaseCloneObj.CrashConsistent = this.CrashConsistent;       
            InvokeNimDatabaseCloneObj.VolumeHelper = this.VolumeHelper;
            InvokeNimDatabaseCloneObj.SnapshotHelper = this.SnapshotHelper;
            InvokeNimDatabaseCloneObj.InitiatorHelper = this.InitiatorHelper;
            InvokeNimDatabaseCloneObj.AlviviaSession = this.AlviviaSession;
            InvokeNimDatabaseCloneObj.CmdletName = CMDLET_NAME;
            InvokeNimDatabaseCloneObj.NimOSVersion = this.NimOSVersion;
        }

        protected override IPAddress GetGroupMgmtIPInput()
        {           
           return InvokeNimDatabaseCloneObj.WrapperForGetGroupMgmtIPInput();
        }

        protected override void Rollback(){
            base.Rollback();
        }

        protected override void ValidateInput()
        {
            // If the user doesn't input an Application, SQL is assumed.
            try
            {
                // For example, no input becomes "sql" and "SQL" becomes "sql". The value is
                // normalized before it is copied to the inner object.
                if (String.IsNullOrEmpty(this.Application))
                {
                    this.Application = "sql";
                }
                else
                {
                    this.Application = this.Application.ToLower();
                }
                // Order matters here: the parameters are copied first, the inner object then
                // validates them, and only after that are the switches set on
                // InvokeCloneNimVolCollObj.
                IntializeNimDatabaseCloneCmdletParamsForNimDbSnapshot();
                InvokeNimDatabaseCloneObj.WrapperForValidateInput();
                IntializeCloneNimvolumeObjParameters();
            }
            catch (Exception ex)
            {
                Log.Error("Invoke-NimDatabaseSnapshot Failed with exception message {0} stack trace {1} ", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace after the error is logged.
                throw;
            }
        }

        private void IntializeCloneNimvolumeObjParameters()
        {           
            // IsPresent is true only when the switch was given on the command line. Otherwise each
            // flag is set to false.
            InvokeNimDatabaseCloneObj.InvokeCloneNimVolCollObj.Online = this.OnlineSnapshot.IsPresent;
            InvokeNimDatabaseCloneObj.InvokeCloneNimVolCollObj.WritableSnapshot = this.WritableSnapshot.IsPresent;
            InvokeNimDatabaseCloneObj.InvokeCloneNimVolCollObj.ReplicateSnapshot = this.ReplicateSnapshot.IsPresent;            
        }

        protected override void Execute()
        {
            // Cloning snapshot is two step process. We need to add snapshot, obtain snapshot attribute stored in rest response and use them to clonevolume
            // For clone we will take all required arguments from cmdlet arguments collected in InvokeNimDatabaseCloneObj.
            try
            {
                // All the arguments come from the fields already copied into the inner object, so
                // ValidateInput has to have run first.
                InvokeNimDatabaseCloneObj.DoVolCollSnapSnapshotAndClone(true);
            }
            catch (Exception ex)
            {
                Log.Error("InvokeNimDatabaseSnapshot's execute() failed with exception '{0}' and stack trace '{1}'",
                                                                        ex.Message,
                                                                        ex.StackTrace);
                throw;
            }
        }

        protected override void ValidateValues()
        {
            // The fields are copied here as well, so the inner object's value checks see the
            // current parameters whether or not ValidateInput has run yet.
            IntializeNimDatabaseCloneCmdletParamsForNimDbSnapshot();
            InvokeNimDatabaseCloneObj.WrapperForValidateValues();
        }

        public override void SetupStorageConnection()
        {
            // The connection is set up on the inner object, which holds the session and helpers it
            // was given.
            InvokeNimDatabaseCloneObj.SetupStorageConnection();
        }

    }
}

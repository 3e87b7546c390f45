// STAND-IN: the permission checks of the in-memory stand-in engine (see StandInEngine.cs). The
// administrator from the settings may do everything; any other user what the item and system
// permissions stored for that user, or for a user group that holds the user, allow, unless the
// user or such a group is excluded from the item.
using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;

namespace BelveNex.Communications.Server.StandIn
{
    public partial class StandInEngine
    {
        #region Private Fields

        private readonly Dictionary<string, ItemPermissionsConstruct> m_ItemPermissions = new Dictionary<string, ItemPermissionsConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SystemPermissionsConstruct> m_SystemPermissions = new Dictionary<string, SystemPermissionsConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ApiPermissionsConstruct> m_ApiPermissions = new Dictionary<string, ApiPermissionsConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> m_Exclusions = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Checks

        /// <summary>
        /// No right is stored for a whole construct type, so only the administrator passes.
        /// </summary>
        public bool AuthorizeAction(string userID, ConstructType theType, ActionType theAction)
        {
            return IsAdministrator(userID);
        }

        public bool AuthorizeAction(string userID, string constrcutID, ConstructType theType, SystemPermissionType sysPermission, ItemPermissionType itemPermission)
        {
            return AuthorizeAction(userID, sysPermission) && AuthorizeAction(userID, constrcutID, theType, itemPermission);
        }

        public bool AuthorizeAction(string userID, SystemPermissionType sysPermission)
        {
            if (IsAdministrator(userID))
                return true;

            lock (m_Lock)
            {
                return m_SystemPermissions.Values.Any(p => p.Permission == sysPermission && IsGrantee(p.UserID, userID));
            }
        }

        /// <summary>
        /// A permission on an item covers what it holds: the folders above the item are searched too,
        /// up to the first where the user is excluded.
        /// </summary>
        public bool AuthorizeAction(string userID, string constrcutID, ConstructType theType, ItemPermissionType itemPermission)
        {
            if (IsAdministrator(userID))
                return true;

            List<string> held;
            lock (m_Lock)
            {
                held = m_ItemPermissions.Values.Where(p => p.Permission == itemPermission && IsGrantee(p.UserID, userID)).Select(p => p.ConstructID).ToList();
            }
            string theID = constrcutID;
            for (int depth = 0; !string.IsNullOrEmpty(theID) && depth < 64; depth++)
            {
                if (IsExcluded(theID, userID))
                    return false;
                if (held.Contains(theID, StringComparer.OrdinalIgnoreCase))
                    return true;
                theID = Find<AutomationConstruct>(theID)?.ParentID;
            }
            return false;
        }

        public bool AuthorizeAction(string userID, ApiPermissionType APIPermission)
        {
            if (IsAdministrator(userID))
                return true;

            lock (m_Lock)
            {
                return m_ApiPermissions.Values.Any(p => p.Permission == APIPermission && IsGrantee(p.UserID, userID));
            }
        }

        private bool IsAdministrator(string userID)
        {
            return userID != null && string.Equals(userID, m_AdministratorID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the permission's holder is the user or a user group that holds the user.
        /// </summary>
        private bool IsGrantee(string HolderID, string userID)
        {
            if (string.IsNullOrEmpty(HolderID) || string.IsNullOrEmpty(userID))
                return false;
            if (string.Equals(HolderID, userID, StringComparison.OrdinalIgnoreCase))
                return true;
            var theGroup = Find<UserGroupConstruct>(HolderID);
            return theGroup?.UserIDs != null && theGroup.UserIDs.Contains(userID, StringComparer.OrdinalIgnoreCase);
        }

        private bool IsExcluded(string ItemID, string userID)
        {
            lock (m_Lock)
            {
                List<string> theExclusions;
                return m_Exclusions.TryGetValue(ItemID, out theExclusions) && theExclusions.Any(h => IsGrantee(h, userID));
            }
        }

        #endregion

        #region Permission requests

        /// <summary>
        /// Lists (View, IndexOfItemPermissions: the permissions on the item the first entry names),
        /// adds, changes or deletes item permissions. Listing needs View on the item, a change Edit.
        /// </summary>
        public ModifyItemPermissionsResponseMessage ModifyItemPermissionsRequest(ModifyItemPermissionsRequestMessage Request, BPAManagementServerSession theSession)
        {
            string userID = theSession?.User?.ID;
            var given = (Request.ItemPermissions ?? new List<ItemPermissionsConstruct>()).Where(p => p != null).ToList();

            if (Request.Action == ActionType.View || Request.Action == ActionType.IndexOfItemPermissions)
            {
                string itemID = given.Select(p => p.ConstructID).FirstOrDefault();
                if (!string.IsNullOrEmpty(itemID) && !AuthorizeAction(userID, itemID, TypeOf(itemID), ItemPermissionType.View))
                    return Refused<ModifyItemPermissionsResponseMessage>();
                if (string.IsNullOrEmpty(itemID) && !IsAdministrator(userID))
                    return Refused<ModifyItemPermissionsResponseMessage>();

                var theResponse = Answer<ModifyItemPermissionsResponseMessage>(true);
                lock (m_Lock)
                {
                    theResponse.ItemPermissions = m_ItemPermissions.Values.Where(p => string.IsNullOrEmpty(itemID) || string.Equals(p.ConstructID, itemID, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                return theResponse;
            }

            foreach (var thePermission in given)
            {
                var held = Request.Action == ActionType.Create ? null : FindPermission(m_ItemPermissions, thePermission.ID);
                if (Request.Action != ActionType.Create && held == null)
                    return Answer<ModifyItemPermissionsResponseMessage>(false, "no such permission: " + thePermission.ID);
                string itemID = held != null ? held.ConstructID : thePermission.ConstructID;
                if (Find<AutomationConstruct>(itemID) == null)
                    return Answer<ModifyItemPermissionsResponseMessage>(false, "no such item: " + itemID);
                if (!AuthorizeAction(userID, itemID, TypeOf(itemID), ItemPermissionType.Edit))
                    return Refused<ModifyItemPermissionsResponseMessage>();
            }

            string error = ChangeEntries(m_ItemPermissions, Request.Action, given);
            if (error == null)
                given.ForEach(p => Audit(p.ConstructID, theSession, Request.Action + " of an item permission"));
            var theAnswer = Answer<ModifyItemPermissionsResponseMessage>(error == null, error);
            theAnswer.ItemPermissions = given;
            return theAnswer;
        }

        /// <summary>
        /// Lists (View: all of them), adds, changes or deletes system permissions; the administrator only.
        /// </summary>
        public ModifySystemPermissionsResponseMessage ModifySystemPermissionsRequest(ModifySystemPermissionsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return ServerPermissions(m_SystemPermissions, Request.Action, Request.SystemPermissions, theSession, (ModifySystemPermissionsResponseMessage r, List<SystemPermissionsConstruct> p) => r.SystemPermissions = p);
        }

        /// <summary>
        /// Lists (View: all of them), adds, changes or deletes API permissions; the administrator only.
        /// </summary>
        public ModifyApiPermissionsResponseMessage ModifyApiPermissionsRequest(ModifyApiPermissionsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return ServerPermissions(m_ApiPermissions, Request.Action, Request.ApiPermissions, theSession, (ModifyApiPermissionsResponseMessage r, List<ApiPermissionsConstruct> p) => r.ApiPermissions = p);
        }

        private R ServerPermissions<R, P>(Dictionary<string, P> thePermissions, ActionType theAction, List<P> theGiven, BPAManagementServerSession theSession, Action<R, List<P>> SetPermissions)
            where R : ResponseMessageBase, new()
            where P : ObjectConstruct
        {
            if (!IsAdministrator(theSession?.User?.ID))
                return Refused<R>();

            var given = (theGiven ?? new List<P>()).Where(p => p != null).ToList();
            if (theAction == ActionType.View)
            {
                var theResponse = Answer<R>(true);
                lock (m_Lock)
                {
                    SetPermissions(theResponse, thePermissions.Values.ToList());
                }
                return theResponse;
            }

            string error = ChangeEntries(thePermissions, theAction, given);
            if (error == null)
                Audit(string.Empty, theSession, theAction + " of " + typeof(P).Name);
            var theAnswer = Answer<R>(error == null, error);
            SetPermissions(theAnswer, given);
            return theAnswer;
        }

        /// <summary>
        /// Replaces the users and user groups excluded from an item (needs Edit on it); answers the list.
        /// </summary>
        public ModifyItemExclusionsResponseMessage ModifyItemExclusionsRequest(ModifyItemExclusionsRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (Find<AutomationConstruct>(Request.ConstructID) == null)
                return Answer<ModifyItemExclusionsResponseMessage>(false, "no such item: " + Request.ConstructID);
            if (!AuthorizeAction(theSession?.User?.ID, Request.ConstructID, TypeOf(Request.ConstructID), ItemPermissionType.Edit))
                return Refused<ModifyItemExclusionsResponseMessage>();

            var theExclusions = (Request.Exclusions ?? new List<string>()).Where(id => !string.IsNullOrEmpty(id)).ToList();
            lock (m_Lock)
            {
                m_Exclusions[Request.ConstructID] = theExclusions;
            }
            Audit(Request.ConstructID, theSession, "Exclusions replaced");
            var theResponse = Answer<ModifyItemExclusionsResponseMessage>(true);
            theResponse.Exclusions = theExclusions.ToList();
            return theResponse;
        }

        public ValidateItemPermissionResponseMessage ValidateItemPermissionRequest(ValidateItemPermissionRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (Find<AutomationConstruct>(Request.ItemID) == null)
                return Answer<ValidateItemPermissionResponseMessage>(false, "no such item: " + Request.ItemID);

            bool allowed = AuthorizeAction(Request.UserID ?? theSession?.User?.ID, Request.ItemID, TypeOf(Request.ItemID), Request.Operation);
            return allowed ? Answer<ValidateItemPermissionResponseMessage>(true) : Refused<ValidateItemPermissionResponseMessage>();
        }

        public ValidateSystemPermissionResponseMessage ValidateSystemPermissionRequest(ValidateSystemPermissionRequestMessage Request, BPAManagementServerSession theSession)
        {
            bool allowed = AuthorizeAction(Request.UserID ?? theSession?.User?.ID, Request.Operation);
            var theResponse = allowed ? Answer<ValidateSystemPermissionResponseMessage>(true) : Refused<ValidateSystemPermissionResponseMessage>();
            theResponse.Result = allowed;
            return theResponse;
        }

        /// <summary>
        /// Applies one change to a store of permissions (or of other entries, named by Noun);
        /// answers the error text, or null when done.
        /// </summary>
        private string ChangeEntries<P>(Dictionary<string, P> thePermissions, ActionType theAction, List<P> given, string Noun = "permission") where P : ObjectConstruct
        {
            if (given.Count == 0)
                return "the request carries no " + Noun + "s";

            lock (m_Lock)
            {
                foreach (var thePermission in given)
                {
                    bool held = !string.IsNullOrEmpty(thePermission.ID) && thePermissions.ContainsKey(thePermission.ID);
                    if (theAction == ActionType.Create && held)
                        return "the " + Noun + " exists already: " + thePermission.ID;
                    if (theAction != ActionType.Create && !held)
                        return "no such " + Noun + ": " + thePermission.ID;
                }
                foreach (var thePermission in given)
                {
                    if (theAction == ActionType.Delete)
                    {
                        thePermissions.Remove(thePermission.ID);
                        continue;
                    }
                    FillNulls(thePermission);
                    if (thePermission.ID.Length == 0)
                        thePermission.ID = "{" + Guid.NewGuid().ToString() + "}";
                    thePermissions[thePermission.ID] = thePermission;
                }
            }
            return null;
        }

        private P FindPermission<P>(Dictionary<string, P> thePermissions, string ID) where P : class
        {
            P thePermission = null;
            lock (m_Lock)
            {
                if (ID != null) thePermissions.TryGetValue(ID, out thePermission);
            }
            return thePermission;
        }

        private ConstructType TypeOf(string ID)
        {
            return Find<AutomationConstruct>(ID)?.Type ?? ConstructType.Folder;
        }

        #endregion
    }
}

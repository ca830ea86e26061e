/*
 * Builds and caches a fixed description of each nurse call protocol, and turns a description into
 * an editable rule. The first call to GetProtocolDefinitionList or GetProtocolDefinition builds
 * the definitions into a static dictionary, and every later call reads the same objects from it.
 * Create takes one of those definitions and copies its tap transaction and field indexes and names
 * into new NurseCallRule objects, adding blank match slots to each field. Only RaulandResponder
 * has content in both the definition builder and Create; every other protocol except None yields
 * null from each.
 */
namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Resource;
    
    /// <summary>
    /// The Nurse Call Protocol Manager
    /// </summary>
    public class NurseCallProtocolManager
    {
        #region Fields

        /// <summary>
        /// The NurseCallProtocolDefinition Collection
        /// </summary>
        private static Dictionary<NurseCallProtocol, NurseCallProtocolDefinition> protocolDefinitions;

        #endregion

        /// <summary>
        /// Gets the list of nurse call protocol definitions.
        /// </summary>
        /// <returns>A collection of nurse call protocol definitions.</returns>
        public static List<NurseCallProtocolDefinition> GetProtocolDefinitionList()
        {
            // The dictionary is null until the first call to either public getter builds it; after
            // that it is reused.
            if (protocolDefinitions == null)
            {
                CreateProtocolDefinitions();
            }
            List<NurseCallProtocolDefinition> protocolDefinitionList = new List<NurseCallProtocolDefinition>();
            // Walks the enum in declared value order, so the list follows the enum rather than the
            // dictionary's order. None is skipped because it never has an entry, and a protocol
            // whose builder returned null contributes a null item.
            foreach (NurseCallProtocol protocol in Enum.GetValues(typeof(NurseCallProtocol)))
            {
                if (protocol != NurseCallProtocol.None)
                {
                    protocolDefinitionList.Add(protocolDefinitions[protocol]);
                }                
            }
            return protocolDefinitionList;
        }

        /// <summary>
        /// Gets the protocol definition.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <returns>A Nurse Call protocol definition.</returns>
        /// <exception cref="System.ArgumentException">NurseCallProtocol.None is not valid</exception>
        public static NurseCallProtocolDefinition GetProtocolDefinition(NurseCallProtocol protocol)
        {
            // None is rejected up front because it is never a dictionary key; any other value that
            // has no key makes the indexer throw KeyNotFoundException.
            if (protocol == NurseCallProtocol.None)
            {
                throw new ArgumentException("NurseCallProtocol.None is not valid");
            }
            if (protocolDefinitions != null)
            {
                return protocolDefinitions[protocol];
            }
            // The recursive call finds the dictionary built and returns from the lookup, so the
            // recursion goes only one level deep.
            CreateProtocolDefinitions();
            return GetProtocolDefinition(protocol);
        }

        /// <summary>
        /// Creates the specified nurse call rule.
        /// </summary>
        /// <param name="protocolDefinition">The protocol definition.</param>
        /// <returns>A Nurse Call Rule.</returns>
        public static NurseCallRule Create(NurseCallProtocolDefinition protocolDefinition)
        {
            NurseCallRule result = new NurseCallRule();
            result.Name = Resources.IdNewNurseCallRule;
            result.PagingPriority = 1;

            NurseCallTapTransaction tapTransaction = null;
            NurseCallField field = null;

            // Throws NullReferenceException if protocolDefinition is null. Any protocol without a
            // case here returns null instead of an empty rule.
            switch (protocolDefinition.Protocol)
            {
                case NurseCallProtocol.RaulandResponder:
                    foreach (NurseCallProtocolTapTransaction protocolTapTransaction in protocolDefinition.TapTransactions)
                    {
                        tapTransaction = new NurseCallTapTransaction();
                        tapTransaction.Index = protocolTapTransaction.Index;
                        foreach (NurseCallProtocolField protocolTapTransactionField in protocolTapTransaction.Fields)
                        {
                            field = new NurseCallField();
                            // Each field gets four match entries, whose MatchElement values are
                            // the enum values cast from 0 through 3. For the RaulandResponder
                            // definition (one field in transaction 0, four in transaction 1) this
                            // gives five fields and twenty matches.
                            for (int i = 0; i < 4; i++)
                            {
                                field.Matches.Add(new NurseCallFieldMatch { MatchElement = (NurseCallMatchElement)i});
                            }
                            // Index and Name are copied so each rule field mirrors its definition
                            // field. Field indexes restart at 1 within each transaction.
                            field.Index = protocolTapTransactionField.Index;
                            field.Name = protocolTapTransactionField.Name;
                            tapTransaction.Fields.Add(field);
                        }
                        result.TapTransactions.Add(tapTransaction);
                    }
                    break;
                default:
                    return null;
            }
            return result;
        }

        /// <summary>
        /// Creates the protocol definitions.
        /// </summary>
        private static void CreateProtocolDefinitions()
        {
            // Any earlier dictionary is replaced. Every protocol except None gets a key, even when
            // its definition comes back null.
            protocolDefinitions = new Dictionary<NurseCallProtocol, NurseCallProtocolDefinition>();
            foreach (NurseCallProtocol protocol in Enum.GetValues(typeof(NurseCallProtocol)))
            {
                if (protocol != NurseCallProtocol.None)
                {
                    protocolDefinitions.Add(protocol, CreateProtocolDefinition(protocol));
                }
            }           
        }

        /// <summary>
        /// Creates the protocol definition.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <returns>A Nurse Call Protocol Definition.</returns>
        private static NurseCallProtocolDefinition CreateProtocolDefinition(NurseCallProtocol protocol)
        {
            NurseCallProtocolDefinition result = null;
            NurseCallProtocolTapTransaction tapTransaction = null;
            NurseCallProtocolField field = null;
            switch (protocol)
            {
                case NurseCallProtocol.RaulandResponder:
                    // Transaction indexes start at 0, while field indexes start at 1 within each
                    // transaction. Transaction 0 holds the pager field, and transaction 1 holds
                    // area, room, bed and priority at indexes 1 through 4.
                    result = new NurseCallProtocolDefinition(protocol);

                    tapTransaction = new NurseCallProtocolTapTransaction();
                    tapTransaction.Index = 0;

                    field = new NurseCallProtocolField();
                    field.Index = 1;
                    field.Name = Resources.IdNurseCallRaulandResponderFieldPager;
                    tapTransaction.Fields.Add(field);

                    result.TapTransactions.Add(tapTransaction);

                    // The same locals are reassigned to new objects; each object already added
                    // stays in its collection.
                    tapTransaction = new NurseCallProtocolTapTransaction();
                    tapTransaction.Index = 1;

                    field = new NurseCallProtocolField();
                    field.Index = 1;
                    field.Name = Resources.IdNurseCallRaulandResponderFieldArea;
                    tapTransaction.Fields.Add(field);

                    field = new NurseCallProtocolField();
                    field.Index = 2;
                    field.Name = Resources.IdNurseCallRaulandResponderFieldRoom;
                    tapTransaction.Fields.Add(field);

                    field = new NurseCallProtocolField();
                    field.Index = 3;
                    field.Name = Resources.IdNurseCallRaulandResponderFieldBed;
                    tapTransaction.Fields.Add(field);

                    field = new NurseCallProtocolField();
                    field.Index = 4;
                    field.Name = Resources.IdNurseCallRaulandResponderFieldPriority;
                    tapTransaction.Fields.Add(field);

                    result.TapTransactions.Add(tapTransaction);
                    break;
                default:
                    // An unhandled protocol produces null, which the caller stores as that
                    // protocol's dictionary value.
                    return null;
            }
            return result;
        }
    }
}

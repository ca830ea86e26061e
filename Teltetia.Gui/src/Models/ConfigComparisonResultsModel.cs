using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Gui.Config.Comparison;

namespace Teltetia.Gui.Models
{
   #region Delegates
   /// <summary>
   /// Delegate for ConfigComparisonEntityUpdated event
   /// </summary>
   /// <param name="configComparisonEntity">The universe that was updated</param>
   public delegate void ConfigComparisonEntityUpdatedHandler(ConfigComparisonEntity configComparisonEntity);
   /// <summary>
   /// Delegate for TreeEntityAdded event
   /// </summary>
   /// <param name="parentConfigComparisonEntity">The primary node of the tree that the universe entity was added to</param>
   /// <param name="addedConfigComparisonEntity">The universe entity that was added to the tree</param>
   public delegate void ConfigComparisonEntityAddedHandler(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity addedConfigComparisonEntity);
   /// <summary>
   /// Delegate for TreeEntityDeleted event
   /// </summary>
   /// <param name="parentConfigComparisonEntity">The primary node of the tree that the universe entity was removed from</param>
   /// <param name="deletedConfigComparisonEntity">The universe entity that was removed from the tree</param>
   public delegate void ConfigComparisonEntityDeletedHandler(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity deletedConfigComparisonEntity);
   #endregion

   /// <summary>
   /// Manages or is a controller of the current loaded IUniverseEntityModel being utilized as the current model for rendering 
   /// the universe configuration tree's nodes
   /// </summary>
   public static class ConfigComparisonResultsModel
   {
      #region Events

      /// <summary>
      /// This is raised after every load and unload; a replace raises it twice, first for the
      /// unload and then for the load. The sender is always null.
      /// </summary>
      public static event EventHandler AfterModelChanged;
      public static event ConfigComparisonEntityUpdatedHandler ConfigComparisonEntityUpdated;
      public static event ConfigComparisonEntityAddedHandler ConfigComparisonEntityAdded;
      public static event ConfigComparisonEntityDeletedHandler ConfigComparisonEntityDeleted;
      #endregion

      #region Fields

      /// <summary>
      /// The strategy object that builds the entity tree. It starts as the default model, so a
      /// ConfigComparison assignment loads at once.
      /// </summary>
      private static IConfigComparisonResultsModel _model;
      private static ConfigComparisonEntity _rootConfigComparisonEntity;
      private static UniverseConfigComparisonStatus _configComparison;
      #endregion

      #region Construction

      /// <summary>
      /// The static constructor makes sure a model exists before the first ConfigComparison
      /// assignment.
      /// </summary>
      static ConfigComparisonResultsModel()
      {
         _model = new DefaultConfigComparisonModel();
         _rootConfigComparisonEntity = null;
         _configComparison = null;
      }

      #endregion

      #region Properties

      /// <summary>
      /// This is write-only from outside. Every assignment rebuilds the tree, even when the same
      /// status is assigned again.
      /// </summary>
      public static UniverseConfigComparisonStatus ConfigComparison
      {
         private get
         {
            return _configComparison;
         }
         set
         {
            // Null is replaced by an empty status, so the loaders never receive null.
            if(value == null)
            {
               value = new UniverseConfigComparisonStatus();
            }
            _configComparison = value;

            if(ActiveModel != null)
            {
               // The old tree is unloaded first so that the model never holds two trees at once.
               if(ActiveModel.IsModelLoaded)
               {
                  UnloadModel();
               }

               LoadModel();
            }
         }
      }
      /// <summary>
      /// Gets / sets the active model used for generating tree entities
      /// </summary>
      public static IConfigComparisonResultsModel ActiveModel
      {
         get
         {
            return _model;
         }
         set
         {
            // The old model must unload its tree before it is replaced. Setting null unloads and
            // leaves RootTreeEntity pointing at the old root.
            if(_model != null)
            {
               UnloadModel();
            }

            // The new model loads at once from the current ConfigComparison, which may still be
            // null if nothing has been assigned yet.
            _model = value;

            if(_model != null)
            {
               LoadModel();
            }
         }
      }
      /// <summary>
      /// The root ConfigComparisonEntity that represents the entire UniverseConfigComparison results
      /// </summary>
      public static ConfigComparisonEntity RootTreeEntity
      {
         get
         {
            return _rootConfigComparisonEntity;
         }
         private set
         {
            _rootConfigComparisonEntity = value;
         }
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// The child is added before the event fires, so listeners already see it in the parent's
      /// collection. Throws if the parent is null.
      /// </summary>
      internal static void AddConfigComparisonEntityToTree(ConfigComparisonEntity parentEntity, ConfigComparisonEntity configComparisonEntity)
      {
         parentEntity.ConfigComparisonEntities.Add(configComparisonEntity);

         OnConfigComparisonEntityAdded(parentEntity, configComparisonEntity);
      }
      /// <summary>
      /// The event fires even when the child was not in the parent's collection.
      /// </summary>
      internal static void RemoveConfigComparisonEntityFromTree(ConfigComparisonEntity parentEntity, ConfigComparisonEntity configComparisonEntity)
      {
         parentEntity.ConfigComparisonEntities.Remove(configComparisonEntity);

         OnConfigComparisonEntityDeleted(parentEntity, configComparisonEntity);
      }
      /// <summary>
      /// This only raises the event; the entity has already been changed by the caller.
      /// </summary>
      internal static void ConfigComparisonEntityHasBeenUpdated(ConfigComparisonEntity configComparisonEntity)
      {
         OnConfigComparisonEntityUpdated(configComparisonEntity);
      }
      #endregion

      #region Internal Methods
      /// <summary>
      /// Loads and generates a UniverseConfigComparisonEntity tree of nodes with the given universe
      /// </summary>
      private static void LoadModel()
      {
         // The new root replaces the old one before listeners are told, so AfterModelChanged
         // handlers read the new tree.
         RootTreeEntity = ActiveModel.LoadConfigComparisonModel(ConfigComparison);

         OnAfterModelChanged();
      }
      /// <summary>
      /// Destroys a UniverseConfigComparisonEntity tree.
      /// </summary>
      private static void UnloadModel()
      {
         // RootTreeEntity is not cleared here, so handlers of this event still see the previous
         // root.
         ActiveModel.UnloadConfigComparisonModel();

         OnAfterModelChanged();
      }

      /// <summary>
      /// When a universe entity is updated notifies subscribing listeners this event has occured
      /// </summary>
      private static void OnConfigComparisonEntityUpdated(ConfigComparisonEntity configComparisonEntity)
      {
         // The field is checked first because raising an event with no subscribers would throw a
         // NullReferenceException.
         if(ConfigComparisonEntityUpdated != null)
         {
            ConfigComparisonEntityUpdated(configComparisonEntity);
         }
      }
      /// <summary>
      /// When a universe entity is added to the user interface's tree, notifies subscribing listeners this event has occurred
      /// </summary>
      /// <param name="parentConfigComparisonEntity">The entity this universe entity was added to in the tree</param>
      /// <param name="addedConfigComparisonEntity">The universe entity that has been added to the tree</param>
      private static void OnConfigComparisonEntityAdded(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity addedConfigComparisonEntity)
      {
         if(ConfigComparisonEntityAdded != null)
         {
            ConfigComparisonEntityAdded(parentConfigComparisonEntity, addedConfigComparisonEntity);
         }
      }
      /// <summary>
      /// When a universe entity is deleted from the user interface's tree, notifies subscribing listeners this event has occurred
      /// </summary>
      /// <param name="parentConfigComparisonEntity">The entity this universe entity was removed from in the tree</param>
      /// <param name="deletedConfigComparisonEntity">The universe entity that has been removed from the tree</param>
      private static void OnConfigComparisonEntityDeleted(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity deletedConfigComparisonEntity)
      {
         if(ConfigComparisonEntityDeleted != null)
         {
            ConfigComparisonEntityDeleted(parentConfigComparisonEntity, deletedConfigComparisonEntity);
         }
      }

      /// <summary>
      /// Once the a diagram has been updated notify listeners
      /// </summary>
      private static void OnAfterModelChanged()
      {
         if(AfterModelChanged != null)
         {
            // A static class has no instance, so null is passed as the sender.
            AfterModelChanged(null, EventArgs.Empty);
         }
      }
      #endregion

   }
}

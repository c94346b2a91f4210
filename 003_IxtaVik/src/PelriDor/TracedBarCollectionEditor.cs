/*
 * Designer collection editors that offer, as new item types, every concrete class in the loaded
 * assemblies that derives from a given base type. TracedBarsCollectionEditor fixes the collection
 * type to UIBarCollection and the base type to UIBarBase.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Collections;
using System.Reflection;

namespace PelriDor
{
   public class UIBarCollectionEditor : CollectionEditor
   {
      Type ItemBaseType;
      public UIBarCollectionEditor(Type collectionType, Type itemBaseType) : base(collectionType)
      {
         ItemBaseType = itemBaseType;
      }
      protected override Type[] CreateNewItemTypes()
      {
         // All assemblies are scanned again on each call, so types from assemblies loaded later
         // also appear.
         Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

         ArrayList items = new ArrayList();

         foreach(Assembly assembly in assemblies)
         {
            // GetTypes throws ReflectionTypeLoadException when an assembly's types cannot all be
            // loaded; such an assembly is skipped.
            Type[] types;
            try
            {
               types = assembly.GetTypes();
            }
            catch(ReflectionTypeLoadException)
            {
               continue;
            }
            foreach(Type type in types)
            {
               // IsSubclassOf excludes the base type itself, and abstract classes are skipped
               // because they cannot be created.
               if(!type.IsAbstract && type.IsSubclassOf(ItemBaseType))
                  items.Add(type);
            }
         }
         Type[] copies = new Type[items.Count];
         items.CopyTo(copies);
         return copies;
      }
   }

   public class TracedBarsCollectionEditor : UIBarCollectionEditor
   {
      public TracedBarsCollectionEditor() : base(typeof(UIBarCollection), typeof(UIBarBase))
      {
      }
   }
}

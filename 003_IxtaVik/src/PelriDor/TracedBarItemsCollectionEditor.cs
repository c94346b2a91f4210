/*
 * The same type-scanning collection editor, here with UIButtonBase as the item base while the
 * collection type stays UIBarCollection. The designer therefore offers every concrete button class
 * found in the loaded assemblies.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel.Design;

namespace PelriDor
{
	public class UIBarItemCollectionEditor : CollectionEditor
   {
      Type ItemBaseType;
      public UIBarItemCollectionEditor(Type collectionType, Type itemBaseType) : base(collectionType)
      {
         ItemBaseType = itemBaseType;
      }

		protected override Type[] CreateNewItemTypes()
      {
         Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

         ArrayList items = new ArrayList();

         foreach(Assembly assembly in assemblies)
         {
             Type[] types;
             // Assemblies whose types cannot all be loaded throw ReflectionTypeLoadException and
             // are passed over.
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
                 // Only strict, non-abstract subclasses of the base type are offered.
                 if(!type.IsAbstract && type.IsSubclassOf(ItemBaseType))
                     items.Add(type);
             }
         }
         Type[] copies = new Type[items.Count];
         items.CopyTo(copies);
         return copies;
      }
   }

   public class TracedBarItemsCollectionEditor : UIBarItemCollectionEditor
   {
      public TracedBarItemsCollectionEditor() : base(typeof(UIBarCollection), typeof(UIButtonBase))
      {
      }
   }
}

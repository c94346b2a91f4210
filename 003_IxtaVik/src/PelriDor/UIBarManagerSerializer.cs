using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace PelriDor
{
	public class UIBarManagerSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeDomObject)
		{
			// The lookup asks for the serializer of UIBarManager's base type, so the base
			// behaviour is reused rather than this serializer calling itself.
			CodeDomSerializer baseSerializer =(CodeDomSerializer)manager.GetSerializer(typeof(UIBarManager).BaseType,typeof(CodeDomSerializer));
			return	baseSerializer.Deserialize(manager,codeDomObject);
		}
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{

			// We get the serializer of the base class and we ask it 
			// to serialize the instance we are holding
			CodeDomSerializer baseSerializer =(CodeDomSerializer)manager.GetSerializer(typeof(UIBarManager).BaseType,typeof(CodeDomSerializer));
			object baseResult = baseSerializer.Serialize(manager,value);

			// if the base class returned a CodeDom object
			if (baseResult is CodeStatementCollection) 
			{
				CodeStatementCollection baseStatements = (CodeStatementCollection) baseResult;

				// We serialize back to CodeDom
				CodeExpression expr = SerializeToExpression(manager,value);
                   
				// if the instance exists and has been serialized
				if (expr != null) 
				{
					// Extra statements are only added when the base produced a statement
					// collection and the instance resolves to an expression; otherwise the base
					// result passes through unchanged.
					UIBarManager uiBar = (UIBarManager)value;
					
					// We iterate through each bar in the top container
					foreach (UIBarBase cDockToolBar in uiBar.TopContainer.Items)
					{	
						// We construct a reference (ie : this.TopContainer.Items.Add) for our bar
						CodeMethodReferenceExpression methodRef = new CodeMethodReferenceExpression(
							new CodeThisReferenceExpression(),"TopContainer.Items.Add");
		
						// We construct the invokation with the bar as parameter
						CodeMethodInvokeExpression methodInvoke = new CodeMethodInvokeExpression(methodRef);
						// Each bar goes in as a serialized reference expression argument to a call named
						// "TopContainer.Items.Add" on this.
						methodInvoke.Parameters.Add(SerializeToExpression(manager, cDockToolBar));
						// We add the invokation to our CodeStatements 
						baseStatements.Add(methodInvoke);
					}
				}
			}
			return baseResult;
		}
	}
}

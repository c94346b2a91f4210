/*
 * Links a field under validation to the field it references, resolving both through attributes
 * once in the constructor. A redirect attribute on the referenced field can swap in another field
 * and sets UseDefault and Validatable. A settings attribute on the validated field can turn
 * UseInValidation off. Names and selectability are computed from the final reference field and
 * cached, and instances sort by that field.
 */
using System;

namespace IxtaVik
{
  public class TzValidationReference : System.IComparable
  {
    TzReferenceAttribute m_reference;
    Enum m_refEnum;
    Enum m_validateEnum;
    bool m_isSelectable;
    string m_referenceEnumName;
    string m_validateEnumName;

    public readonly bool UseInValidation = true;
    public readonly bool UseDefault;
    public readonly bool Validatable;
    

    public TzValidationReference(Enum validateEnum, TzReferenceAttribute reference)
    {
      m_validateEnum = validateEnum;
      m_reference = reference;
      m_refEnum = reference.ReferenceEnum;

      UseDefault = false;
      Validatable = true;

      TzValidationRedirectFieldAttribute redirectFieldAttr = TzAttributProvider.GetValidationRedirectFieldAttribute(
        reference.ReferenceEnum);
      if (redirectFieldAttr != null)
      {
        // A redirect with no ValidateField keeps the original reference but still supplies
        // UseDefault and Validatable.
        if (redirectFieldAttr.ValidateField != null)
        {
          m_refEnum = redirectFieldAttr.ValidateField;
        }
        UseDefault = redirectFieldAttr.UseDefault;
        Validatable = redirectFieldAttr.Validatable;
      }
      
      TzValidationSettingsAttribute validationAttr =
        TzAttributProvider.GetAttribute(m_validateEnum, typeof(TzValidationSettingsAttribute)) 
        as TzValidationSettingsAttribute;
      if (validationAttr != null)
      {
        UseInValidation = validationAttr.UseInValidation;
      }

      m_referenceEnumName = TzAttributProvider.GetName(m_refEnum);
      m_validateEnumName = TzAttributProvider.GetName(m_validateEnum);

      m_isSelectable = IsSelectable(m_refEnum);
    }

    public Enum ValidateEnum
    {
      get { return m_validateEnum; }
    }

    public bool Selectable
    {
      get { return m_isSelectable; }
    }

    public Enum ReferenceEnum
    {
      get { return m_refEnum; }
    }

    public string ReferenceEnumName
    {
      get { return m_referenceEnumName; }
    }

    public string ValidateEnumName
    {
      get { return m_validateEnumName; }
    }
    
    public Enum JoinEnum
    {
      get { return m_reference.JoinEnum; }
    }

    bool IsSelectable(Enum refEnum)
    {
      return TzPreValidator.IsSelectable(refEnum);
    }

    #region IComparable Members

    /// <summary>
    /// Passing anything other than a TzValidationReference makes the as-cast null, and the call
    /// throws NullReferenceException. Enum.CompareTo also throws when the two references hold
    /// different enum types.
    /// </summary>
    public int CompareTo(object obj)
    {
      return ReferenceEnum.CompareTo((obj as TzValidationReference).ReferenceEnum);
    }

    #endregion
  }
}

/*
 * Declares an empty attribute class with no members or usage restrictions.
 */
using System;
using System.ComponentModel.Design;

namespace IxtaVik {
    public class TzCopyPropertyAttribute : System.Attribute {
      
    }
}

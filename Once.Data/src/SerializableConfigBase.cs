/*
 * Empty abstract serializable base that FieldConfig and its subclasses derive from.
 */
using System;
using System.Windows.Forms; 
using Once.Lib;


namespace Once.Data
{    
    [Serializable()]       
    public abstract class SerializableConfigBase    
    {
        protected SerializableConfigBase()
        {
            
        }
    }    
}

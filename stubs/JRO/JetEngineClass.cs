namespace JRO { }

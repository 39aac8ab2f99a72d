/*
 * Base class storing a name that is set at construction and can be reassigned.
 */
namespace Logic {
    public class Named {
        string name = "";
	public Named ( string name ) {
	    this.name = name;
	}
    public string Name {
	    get {
	        return name;
	    }
	    set {
	        name = value;
	    }
	}
    }
}

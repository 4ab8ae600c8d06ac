using System.Collections;

namespace Drareno.Alias {
    /// <summary>
    /// Basic Interface for Alias entities and leaves
    /// with the EvaluateString-Methodes
    /// </summary>
    ///
    public interface IAlias {

				/// <summary>
				/// The name of the alias.
				/// </summary>
				///
				string AliasId { get; }
				
				/// <summary>
				/// The key of the alias.
				/// </summary>
				/// <remarks>
				/// May be used e.g. as localizer element name.
				/// </remarks>
				///
				string AliasKey { get; set; }
    }

    /// <summary>
    /// Interface for alias collections like text, list etc. 
    /// </summary>
    ///
    public interface IAliasCollection : IAlias {

				/// <summary>
				/// Non-generic, so this interface does not fix the element type.
				/// </summary>
				System.Collections.ICollection AliasElements { get; }
    }

    /// <summary>
    /// Interface for alias leaf,like numeric or string.
    /// </summary>
    ///
    public interface IAliasLeaf : IAlias { 

				object AliasValue { get; set; }
    }

    /// <summary>
    /// Interface for alias leaf,like numeric or string that has to be evaluated.
    /// </summary>
    ///
    public interface IEvalAliasLeaf : IAliasLeaf, IAlias
    {
        /// <summary>
        /// Returns nothing, so any evaluation result has to be kept by the implementing leaf.
        /// Listing IAlias again adds nothing, since IAliasLeaf already extends it.
        /// </summary>
        void Evaluate(IAlias root, object context);
    }
}

/*
 * Stores bool properties as text and reads them back, with MappingTools helpers doing both
 * directions.
 */
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class BoolToStringConverter : ValueConverter<bool, string>
{
	/// <summary>
	/// Passes no mapping hints to the base converter.
	/// </summary>
	public BoolToStringConverter() : this(null!)
	{
	}

	public BoolToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.BoolToString(v), v => MappingTools.StringToBool(v), mappingHints)
	{
	}
}

using System.Windows;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.ViewModels;

namespace Luminar.Filters.Models.Factories.Providers
{
	public class StructureNewViewProvider : FilterViewProviderBase
	{
	}
}

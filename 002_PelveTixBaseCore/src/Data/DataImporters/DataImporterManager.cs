/*
 * Picks the importer list by project type (Base, otherwise the customer list), calls each Import
 * in list order against the shared storage, then saves once, so an importer that throws stops the
 * run before that final SaveChanges.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Data.DataImporters.Foundation;

namespace PelveTix.Base.Core.Data.DataImporters
{
	public static class DataImporterManager
	{
		public enum ProjectType
		{
			Base = 0,
			Customer = 1,
		}

		public static void ImportData(IStorage storage, ProjectType projectType)
		{
			var importers = projectType == ProjectType.Base
				? GetBaseImporters(storage)
				: GetCustomerImporters(storage);

			foreach (var importer in importers)
			{
				importer.Import();
			}

			storage.SaveChanges();
		}

		private static IReadOnlyCollection<IDataImporter> GetBaseImporters(IStorage storage)
		{
			var importers = new List<IDataImporter>();

			return importers;
		}

		private static IReadOnlyCollection<IDataImporter> GetCustomerImporters(IStorage storage)
		{
			return new List<IDataImporter>();
		}
	}
}

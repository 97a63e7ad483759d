using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Live uploaded documents with their type's name; DocumentId and DocTypeId narrow (0 = all).</summary>
        public DataSet DocumentUploadGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT d.DocumentId, d.Doc_RefNo, t.DocumentType, d.Remarks, d.FileName, d.NewFileName
                FROM Inv_DocumentUpload d LEFT JOIN Mst_UploadType t ON t.TypeID = d.DocTypeId
                WHERE d.DelFlag = 1 AND (@DocumentId = 0 OR d.DocumentId = @DocumentId) AND (@DocTypeId = 0 OR d.DocTypeId = @DocTypeId)
                ORDER BY d.DocumentId", model);
        }

        /// <summary>Saves an uploaded document's record (new when DocumentId is 0); answers Status and DocumentId.</summary>
        public DataSet DocumentUploadInsertandUpdate(ItemMasterModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Inv_DocumentUpload", "DocumentId", model.DocumentId,
                "Doc_RefNo=ReferenceNo, DocTypeId, Remarks, FileName=Filename, NewFileName=NewFilename", model);
        }

        /// <summary>The upload (document) types; DocTypeId narrows to one (0 = all).</summary>
        public DataSet UploadTypeGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT TypeID, DocumentType FROM Mst_UploadType
                WHERE DelFlag = 1 AND (@DocTypeId = 0 OR TypeID = @DocTypeId) ORDER BY TypeID", model);
        }
    }
}

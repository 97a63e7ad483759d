-- Helper B: columns the masters of categories, sub-categories and departments save.
ALTER TABLE Mst_Category ADD COLUMN CategoryCode TEXT;
ALTER TABLE Mst_Category ADD COLUMN CategoryDescription TEXT;
ALTER TABLE Mst_SubCategory ADD COLUMN SubCategoryDescription TEXT;
ALTER TABLE Mst_Department ADD COLUMN DepartmentDescription TEXT;

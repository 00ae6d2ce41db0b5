<?xml version="1.0" encoding="utf-8"?>
<!-- The PCR line's personalities summary: the dealer information, the radio's serial number and alias,
     then a numbered list of the configuration's sets (category and set name), over the document that
     ConfigReportsBuilder builds (ReportViewModelBase transforms it with sTitle and the urn:GUIRes object). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:res="urn:GUIRes" exclude-result-prefixes="res">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:param name="sTitle"/>

  <xsl:template match="/configuration">
    <xsl:variable name="serial" select="RADIO_INFO/SET/RS_DEVICESERIALNUM[@Visible='True']"/>
    <xsl:variable name="alias" select="GENERALSETTINGS/SET/RC_RADIOALIAS[@Visible='True']"/>
    <html>
      <head>
        <title><xsl:value-of select="$sTitle"/></title>
        <style>table{border-collapse:collapse} th,td{border:1px solid #999;padding:2px 6px;text-align:left}</style>
      </head>
      <body>
        <h1><xsl:value-of select="$sTitle"/></h1>
        <p>
          <xsl:value-of select="DEALER_INFO/LEFT"/><br/>
          <xsl:value-of select="DEALER_INFO/MIDDLE"/><br/>
          <xsl:value-of select="DEALER_INFO/RIGHT"/>
        </p>
        <table>
          <xsl:if test="$serial">
            <tr>
              <th><xsl:value-of select="res:GetString('RS_DEVICESERIALNUM')"/></th>
              <td><xsl:value-of select="$serial"/></td>
            </tr>
          </xsl:if>
          <xsl:if test="$alias">
            <tr>
              <th><xsl:value-of select="res:GetString('RC_RADIOALIAS')"/></th>
              <td><xsl:value-of select="$alias"/></td>
            </tr>
          </xsl:if>
        </table>
        <h2>Sets</h2>
        <table>
          <tr><th>#</th><th>Category</th><th>Name</th></tr>
          <!-- One row per set of every category element (the two information elements excluded). -->
          <xsl:for-each select="*[not(self::RADIO_INFO) and not(self::DEALER_INFO)]/SET">
            <tr>
              <td><xsl:value-of select="res:IncrementRowCount()"/></td>
              <td><xsl:value-of select="res:GetString(local-name(..))"/></td>
              <td><xsl:value-of select="@Name"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
